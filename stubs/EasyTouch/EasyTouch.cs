// Stand-in for EasyTouch: the static swipe events; the host raises a swipe with Raise* (there is no touch screen).
using UnityEngine;

public class Gesture
{
	public int fingerIndex;
	/// <summary>Screen-space movement of the finger, y up.</summary>
	public Vector2 swipeVector;

	/// <summary>Direction of the swipe in degrees, counter-clockwise from right: right 0, up 90, left 180, down -90.</summary>
	public float GetSwipeOrDragAngle()
	{
		return Mathf.Atan2(swipeVector.y, swipeVector.x) * Mathf.Rad2Deg;
	}
}

public static class EasyTouch
{
	public delegate void SwipeStartHandler(Gesture gesture);
	public delegate void SwipeHandler(Gesture gesture);
	public delegate void SwipeEndHandler(Gesture gesture);

	public static event SwipeStartHandler On_SwipeStart;
	public static event SwipeHandler On_Swipe;
	public static event SwipeEndHandler On_SwipeEnd;

	/// <summary>A finger starts moving and moves: raises On_SwipeStart then On_Swipe.</summary>
	public static void RaiseSwipe(Gesture gesture)
	{
		if (On_SwipeStart != null) On_SwipeStart(gesture);
		if (On_Swipe != null) On_Swipe(gesture);
	}

	/// <summary>The finger lifts: raises On_SwipeEnd.</summary>
	public static void RaiseSwipeEnd(Gesture gesture)
	{
		if (On_SwipeEnd != null) On_SwipeEnd(gesture);
	}
}
