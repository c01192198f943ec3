using UnityEngine;

public class Utility {
	// True on the frame the left button goes down with the pointer over the collider.
	public static bool isClicked_2D(Collider2D col)
	{
		return Input.GetMouseButtonDown(0) && col.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
	}
}
