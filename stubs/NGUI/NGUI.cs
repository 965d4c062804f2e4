// Stand-in for NGUI (a paid Unity UI plug-in that no registry serves), with only the members that the
// game's scripts and example/ call: the tapped button, the touch ray and a widget's world corners.
using System;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public static UIButton current;
	// The handlers the scene wires to this button's click.
	public Action onClick;

	void OnClick()
	{
		current = this;
		onClick?.Invoke();
		current = null;
	}
}

public static class UICamera
{
	public static Ray currentRay;
}

public class UIWidget : MonoBehaviour
{
	public int width = 1, height = 1;

	// Bottom-left, top-left, top-right, bottom-right, around the widget's position.
	public Vector3[] worldCorners
	{
		get
		{
			var p = transform.position;
			float w = width / 2f, h = height / 2f;
			return new[] { p + new Vector3(-w, -h, 0), p + new Vector3(-w, h, 0), p + new Vector3(w, h, 0), p + new Vector3(w, -h, 0) };
		}
	}
}
