/*
 * Plays enemy_die on this object when a collider tagged Level4_enemy enters its trigger, first
 * stopping mat_chopchop on mMatObject if one is assigned; the two collision handlers only log.
 */
using UnityEngine;

public class Enemy : MonoBehaviour 
{
	private Animation mAniEnemy;
	public GameObject mMatObject;
	
	void Start () 
	{
		mAniEnemy = transform.GetComponent<Animation>();
	}
	
	void OnCollisionEnter( Collision coll )
	{
		Debug.Log("fire");
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{
		Debug.Log("fire");
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Level4_enemy"))
		{
			if(mMatObject != null)
			{
				mMatObject.GetComponent<Animation>().Stop("mat_chopchop");
			}
			mAniEnemy.Play("enemy_die");
		}
	}
	
	void Update () 
	{
		
	}
}
