/*
 * Moves a 3D Rigidbody at speed times direction, multiplied component by component. It halts for
 * one second after touching an object tagged level4_play, which it destroys. Update computes the
 * velocity and FixedUpdate applies it.
 */
using UnityEngine;

public class Move : MonoBehaviour {
	
	public Vector2 speed = new Vector2(10, 10);
	public Vector2 direction = new Vector2(-1, 0);
	
	private bool isStop;
	private float mTimeDelay;
	private Vector2 movement;
	
	// Update is called once per frame
	void Update () 
	{
		if(!isStop)
		{
		movement = new Vector2(
			speed.x * direction.x,
			speed.y * direction.y);
		}
		else
		{
			movement = new Vector2(
			0,
			0);
			mTimeDelay += Time.deltaTime;
		}
		
		// isStop never clears, so mTimeDelay keeps growing and, after one second, this overrides
		// the zero velocity on every frame; with the defaults the object resumes at (10·-1, 10·0)
		// = (-10, 0).
		if(mTimeDelay > 1f)
		{
			movement = new Vector2(
			speed.x * direction.x,
			speed.y * direction.y);
		}
	}
	
	void FixedUpdate ()
	{
		GetComponent<Rigidbody>().velocity = movement;
	}
	
	void Start()
	{
		isStop = false;
		mTimeDelay = 0;
	}
	
	private void OnTriggerEnter(Collider other) 
	{
		if(other.CompareTag("level4_play"))
		{
			isStop = true;
			Destroy(other.transform.gameObject);
		}
	}
}
