/*
 * Lets the player drag this object sideways on the plane of the target widget through NGUI's drag
 * callbacks, and records drag progress in PlayerPrefs.
 */
using UnityEngine;

public class DragOblectTest : MonoBehaviour {

	public UIWidget target;
	Plane mPlane;
	Vector3 mRayPos;
	Vector3 mLocalPos;
	bool mDragging = false;
	Vector3 offset;
	public bool enddrag;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void  OnDragStart ()
	{
		Debug.Log("OnDragStart");
		PlayerPrefs.SetInt("LEVEL9_DATA", 1);

		Vector3[] corners = target.worldCorners;
		mPlane = new Plane(corners[0], corners[1], corners[3]);
		Ray ray = UICamera.currentRay;
		float dist;
		if (mPlane.Raycast(ray, out dist))
		{
			mRayPos = ray.GetPoint(dist);
			mRayPos.y  = 0.0f ;
			mLocalPos = target.transform.position;
			// The offset keeps the grab point fixed under the pointer. If the object sits at x=9
			// and the ray hits x=8.8, offset.x is 0.2, and OnDrag adds it back to each new hit.
			// The hit's y is zeroed, so offset.y equals the object's height, and that height is
			// kept.
			offset = mLocalPos - mRayPos;
			mDragging = true;
		}
	}
	
	void  OnDrag (Vector2 delta)
	{
		if (mDragging && target != null)
		{
			float dist;
			Ray ray = UICamera.currentRay;
			if (mPlane.Raycast(ray, out dist))
			{
				mRayPos = ray.GetPoint(dist);
				mRayPos.y  = 0.0f ;
				mLocalPos = mRayPos + offset;
				// Past x 9.75 the move is refused and LEVEL9_DATA becomes 2. Below 8.6 it is
				// refused without a mark. Dragging therefore keeps x between 8.6 and 9.75.
				if(mLocalPos.x > 9.75f)
				{
					PlayerPrefs.SetInt("LEVEL9_DATA", 2);
					return;
				}
				if(mLocalPos.x < 8.6f)
				{
					return;
				}
				// Scale grows 0.8% on each drag event while the pointer is right of the object and
				// shrinks 1.2% otherwise. The steps don't cancel: 1.008 × 0.988 ≈ 0.996.
				if(mRayPos.x > this.transform.position.x)
				{
					this.transform.localScale *= 1.008f;
				}
				else
				{
					this.transform.localScale *= 0.988f;
				}
				this.transform.position = mLocalPos;
			}
		}
	}
	
	void  OnDragEnd ()
	{
		enddrag = true;
		PlayerPrefs.SetInt("LEVEL9_ISDRAG", 1);
		mDragging = false;
	}
}
