using UnityEngine;

public class obstacleMove : MonoBehaviour {
///changes the velocity of the object being passed by the background
//   background passes it by "newVelocity" then it is passed on to this class

	Rigidbody2D body;
	public Vector2 velocity = Vector2.zero;
	
	void Awake ()
	{
		body = GetComponent<Rigidbody2D> ();
	}
	
	
	void FixedUpdate ()
	{
		body.velocity = velocity;
	}

	/// <summary>
	/// The spawner calls this on the prefab before Instantiate, so each copy starts with the
	/// ground's velocity.
	/// </summary>
	public void setVelocity(Vector2 velo)
	{
		velocity = velo;
	}
}
