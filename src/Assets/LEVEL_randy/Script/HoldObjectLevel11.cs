/*
 * Tracks how long a drag on this object lasts. OnDragStart arms dragging only when the pointer ray
 * hits the target widget's plane, Update adds up elapsed time while dragging, and isFly is set
 * once the total passes one second.
 */
using UnityEngine;

public class HoldObjectLevel11 : MonoBehaviour {

	public UIWidget target;
	Plane mPlane;
	Vector3 mRayPos;
	Vector3 mLocalPos;
	bool mDragging = false;
	public  bool isJump;
	public bool isFly;
	float delta;
	// Use this for initialization
	void Start () {
		delta = 0 ;
	}
	
	// Update is called once per frame
	void Update () {
		if(mDragging)
		{
			// delta is not reset when a drag ends, so time from earlier drags counts toward the
			// one-second threshold.
			delta += Time.deltaTime ;
			if(delta >1)
			{
				isFly = true ;

			}
		}
	}

	void  OnDragStart ()
	{
		Debug.Log("OnDragStart");
		
		Vector3[] corners = target.worldCorners;
		mPlane = new Plane(corners[0], corners[1], corners[3]);
		Ray ray = UICamera.currentRay;
		float dist;
		if (mPlane.Raycast(ray, out dist))
		{
			mDragging = true;
		}
	}
	
	void  OnDrag (Vector2 delta)
	{
		Debug.Log("OnDrag");
		if (mDragging && target != null)
		{
			float dist;
			Ray ray = UICamera.currentRay;
			if (mPlane.Raycast(ray, out dist))
			{
			}
		}
	}
	
	void  OnDragEnd ()
	{
		Debug.Log("OnDragEnd");
		mDragging = false;
	}
}
