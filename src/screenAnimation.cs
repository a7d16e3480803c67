using UnityEngine;

public class screenAnimation : MonoBehaviour {

	public float changeX;

	private float startX;
	Rigidbody2D screen;
	public Vector2 velocity = Vector2.zero;
    public Vector2 startScreenVelocity = Vector2.zero;

	void Awake ()
	{
		screen = GetComponent<Rigidbody2D> ();
		startX = screen.position.x;
        Debug.Log("starting x = " + startX);
	}


	void FixedUpdate ()
	{
		//when sceen is x amount off the screen sends it back to to the starting point to give the idea of animation
		if (screen.position.x <= changeX) {
			// Snaps back to startX once x reaches changeX. For example, startX 20 and changeX -20
			// give a 40-unit loop.
			transform.position = new Vector3(startX,screen.position.y,0);
			
		}
		//sets the velocity of its own rigidbody
		if (!ObjectManager.isStart) {
			// velocity applies once play starts. startScreenVelocity applies while the menu shows.
			screen.velocity = velocity;
		} else {
			screen.velocity = startScreenVelocity;
		}
	} 
	
	/// <summary>
	/// The spawner reads this so obstacles move at the ground's speed.
	/// </summary>
	public Vector2 getVelocity(){
		return velocity;
	
	}
}
