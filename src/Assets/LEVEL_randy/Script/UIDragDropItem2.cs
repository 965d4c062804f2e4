/*
 * Moves the object by each drag delta and flags when the drag ends.
 */
using UnityEngine;

public class UIDragDropItem2 : MonoBehaviour {

	public bool isEndDragDrop ;

	void  OnDrag (Vector2 delta)
	{
		transform.position += (Vector3)delta ;
	}

	void  OnDragEnd ()
	{
		isEndDragDrop = true ;
	}
}
