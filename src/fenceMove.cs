/*
 * Each physics step sets the Rigidbody2D velocity to the public velocity field.
 */
using UnityEngine;

public class fenceMove : MonoBehaviour
{

	public float changeX;

	private float startX;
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
}
