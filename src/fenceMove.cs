using UnityEngine;

public class fenceMove : MonoBehaviour
{

	public float changeX;

	private float startX;
	Rigidbody2D screen;
	public Vector2 velocity = Vector2.zero;

	void Awake ()
	{
		screen = GetComponent<Rigidbody2D> ();
	}


	void FixedUpdate ()
	{
		// Reapplied every physics step, so forces and collisions never keep this body from its set
		// velocity.
		screen.velocity = velocity;
	}
}
