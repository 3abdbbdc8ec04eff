/*
 * Reports the first touch as begin, hold and end flags plus a position in screen or main-camera
 * world space, with the left mouse button used when no touch is present.
 */
using UnityEngine;

public static class InputHelper
{
	public static bool IsTouchStarted
	{
		// && binds tighter than ||, so each flag is true when touch 0 is in the matching phase or
		// the left mouse button is in the matching state; either input is enough.
		get { return Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0); }
	}
	
	public static bool IsTochedInProgress
	{
		get { return Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary) || Input.GetMouseButton(0); }
	}
	
	public static bool IsTouchEnded
	{
		get { return Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetMouseButtonUp(0); }
	}

	public static Vector2 TouchPosition
	{
		get
		{
			return Input.touchCount > 0 
				? Input.GetTouch(0).position 
				: new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		}
	}
	
	public static Vector2 ScreenToWorldTouchPosition
	{
		get
		{
			return Camera.main.ScreenToWorldPoint(TouchPosition);
		}
	}
}
