/*
 * Turns EasyTouch swipe gestures into four direction flags that other code polls through IsSwipeUp
 * and its siblings. Handlers are subscribed in OnEnable and removed in OnDisable and OnDestroy.
 * Each swipe records at most one direction, and the flags last only until the swipe ends.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour {

	bool _isSwipeUp;
	bool _isSwipeDown;
	bool _isSwipeLeft;
	bool _isSwipeRight;

	CharacterMotor _characterMotor;
	bool _isEnableSwipe = true;

	void Start () {
		_characterMotor = GetComponent<CharacterMotor>();
	}

	public void Reset()
	{
		_isEnableSwipe = true;

		_isSwipeUp = false;
		_isSwipeDown = false;
		_isSwipeLeft = false;
		_isSwipeRight = false;
	}

	void OnEnable()
	{
		// Subscribe to events
		EasyTouch.On_SwipeStart += new EasyTouch.SwipeStartHandler(On_SwipeStart);
		EasyTouch.On_Swipe += new EasyTouch.SwipeHandler(On_Swipe);
		EasyTouch.On_SwipeEnd += new EasyTouch.SwipeEndHandler(On_SwipeEnd);
	}

	void OnDisable()
	{
		UnsubscribeEvent();
	}

	void OnDestroy()
	{
		UnsubscribeEvent();
	}

	void UnsubscribeEvent()
	{
		EasyTouch.On_SwipeStart -= new EasyTouch.SwipeStartHandler(On_SwipeStart);
		EasyTouch.On_Swipe -= new EasyTouch.SwipeHandler(On_Swipe);
		EasyTouch.On_SwipeEnd -= new EasyTouch.SwipeEndHandler(On_SwipeEnd);
	}

	void On_SwipeStart(Gesture gesture)
	{
		if( gesture.fingerIndex == 0 ){
			_characterMotor.inputJump = false;
		}
	}
	
	void On_Swipe( Gesture gesture)
	{
		if( _isEnableSwipe == false ) return;

		float swipeAngle = gesture.GetSwipeOrDragAngle();
		DebugX.Log("swipe angles = "+swipeAngle);
		// Negative angles are wrapped into 0 to 360, so -90 becomes 270 and counts as down; each
		// direction covers a 90 degree sector centred on its axis.
		if( swipeAngle < 0 ) swipeAngle+=360;
		if( swipeAngle >= 45 && swipeAngle < 135 ){
			DebugX.Log("swipe UP = "+swipeAngle);
			_isSwipeUp = true;
		}else if( swipeAngle >= 135 && swipeAngle < 225 ){
			DebugX.Log("swipe LEFT = "+swipeAngle);
			_isSwipeLeft = true;
		}else if( swipeAngle >= 225 && swipeAngle < 315 ){
			DebugX.Log("swipe DOWN = "+swipeAngle);
			_isSwipeDown = true;
		}else if( (swipeAngle >= 315 && swipeAngle < 360) || (swipeAngle >= 0 && swipeAngle < 45) ){
			DebugX.Log("swipe RIGHT = "+swipeAngle);
			_isSwipeRight = true;
		}
		// Later Swipe events of the same gesture are ignored until On_SwipeEnd rearms it, so the
		// first reading decides the direction.
		_isEnableSwipe = false;
	}

	void On_SwipeEnd(Gesture gesture)
	{
		// Because the flags are cleared here, callers must read them while the finger is still
		// moving.
		_isEnableSwipe = true;

		_isSwipeUp = false;
		_isSwipeDown = false;
		_isSwipeLeft = false;
		_isSwipeRight = false;
	}

	public bool IsSwipeUp()
	{
		return _isSwipeUp;
	}

	public bool IsSwipeDown()
	{
		return _isSwipeDown;
	}

	public bool IsSwipeLeft()
	{
		return _isSwipeLeft;
	}

	public bool IsSwipeRight()
	{
		return _isSwipeRight;
	}

	// Update is called once per frame

	void Update()
	{
	}
}
