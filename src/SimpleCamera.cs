/*
 * Drives a follow camera as a state machine stepped each LateUpdate: Title does nothing, Intro
 * looks at the target and after 1.3 seconds seeds the offsets and switches to Game, and Game keeps
 * the camera behind and above the target with damped height, distance and yaw. While the target
 * jumps, the camera holds the height recorded on the last non-jumping frame instead of rising with
 * it.
 */
using UnityEngine;

public class SimpleCamera : MonoBehaviour
{
	// The values of _state; Fall and ZoomIn are states this camera never enters itself.
	public static class eState { public const int Title = 0, Intro = 1, Game = 2, Fall = 3, ZoomIn = 4; }

	public Transform whoToLookAt;
	public int _state = eState.Title;
	
	public Material[] skyboxMaterials;

	public float smoothTime = 0.3f;
	public float distanceAbove = 1.2f;
	public float distanceAway = 3.9f;
	
	private float yVelocity = 0.0F;
	private float zVelocity = 0.0F;
	private float heightVelocity = 0.0F;
	private float yLookAtPos_Velocity = 0.0F;

	private float currentDistance;
	private float currentHeight;
	private float currentLookAtPosY;
	private float _passTime;
	private CharacterMotor characterMotor;

	private float playerPosY_BeforeJump;
	

	
	void Awake() {
		DebugX.Log("[SimpleCamera] Awake()");
		Global.mainCamera = gameObject;
		Global.cameraScript = gameObject.GetComponent<SimpleCamera>();
	}
	
	void Start () {
	
	}

	
	/// <summary>
	/// LateUpdate runs after every Update, so the camera reads the target's position after it has
	/// moved this frame.
	/// </summary>
	void LateUpdate () {
		if(! Camera.main.enabled)
			return;
		
		if(! enabled)
			return;
		
		// Title
		if(_state == eState.Title) {
			State_Title();
			return;
		}

		// Game Intro
		if(_state == eState.Intro) {
			State_GameIntro();
			return;
		}
		
		// Game
		if(_state == eState.Game) {
			State_Game();
			return;
		}
	}
	
	
	
	private void State_Title() {

	}
	

	private void State_GameIntro() {
		if(! whoToLookAt) return;
		
		_passTime += Time.deltaTime;
		if(_passTime >= 1.3f) {
			_passTime = 0f;
			// 캐릭터의 현제 포지션에서 카메라의 현재 포지션까지의 거리
			currentDistance = whoToLookAt.position.z - transform.position.z;
			currentHeight = transform.position.y - 
				(2.2f + (whoToLookAt.position.y / 3.2f));
			currentLookAtPosY = whoToLookAt.position.y;
			
			// State_Game calls characterMotor without a null check, so Game relies on being
			// entered through this step.
			characterMotor = whoToLookAt.gameObject.GetComponent<CharacterMotor>();
			_state = eState.Game;
		}
		transform.LookAt(whoToLookAt);
	}
	

	private void State_Game() {
		Vector3 wantedPosition = whoToLookAt.position;
		
		// 점프 때문에 CAM 이 따라 올라 가지 않고 부드럽게 따라 옴 
		if(characterMotor.IsJumping()) {
			if(Global.player.IsPadJump()) {
				// Pad jumps still rise partly: pre-jump 4.2 and target y 6 give 4.2 + 5 = 9.2.
				wantedPosition.y = playerPosY_BeforeJump + whoToLookAt.position.y / 1.2f;
			}
			else {
				wantedPosition.y = playerPosY_BeforeJump;
			}
		}
		else {
			wantedPosition.y = whoToLookAt.position.y + 2.2f;
			// Updated on every non-jumping frame, so the first jumping frame sees the last value
			// from before the jump.
			playerPosY_BeforeJump = wantedPosition.y;
		}

		if(Global.player.isDragonItem) {
			// These overwrite the public fields every frame, so Inspector values for distanceAway
			// and distanceAbove have no effect once in Game.
			distanceAway = 6f;		
			distanceAbove = 1.8f;
		}
		else {
			distanceAway = 3.9f;		
			distanceAbove = 1.2f;
			
			if(Global.levelMaker.curStageNum == 3 || Global.levelMaker.curStageNum == 4) {
				distanceAway = 3.9f;		
				distanceAbove = 1.0f;
			}					
		}
		
		// Calculate the current distance.
		currentHeight = Mathf.SmoothDamp(currentHeight, distanceAbove, ref heightVelocity, smoothTime);
		currentDistance = Mathf.SmoothDamp(currentDistance, distanceAway, ref zVelocity, smoothTime);
		
		// Damp the rotation around the y-axis.
		float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, whoToLookAt.eulerAngles.y, ref yVelocity, smoothTime);
	
		// Convert the angle into a rotation.
		Vector3 targetPosition = new Vector3(0.0f, currentHeight, -currentDistance);
		// The offset (0, height, -distance) is rotated by the damped yaw; at yaw 90 the offset (0,
		// 1.2, -3.9) becomes (-3.9, 1.2, 0), behind a target facing +x.
		wantedPosition = wantedPosition + Quaternion.Euler(0, yAngle, 0) * targetPosition;
		
		// Set the position of the camera.
		transform.position = wantedPosition; 
				
		Vector3 lookAtPos = new Vector3(0, 0, 0);
		lookAtPos.x = whoToLookAt.localPosition.x;

		if(characterMotor.IsJumping()) {
			if(Global.player.IsPadJump()) {
				lookAtPos.y = whoToLookAt.position.y / 1.8f + playerPosY_BeforeJump;
			}			
			else {
				lookAtPos.y = playerPosY_BeforeJump;
			}
		}
		else if(characterMotor.IsGrounded()) {
			float lookAtPos_smoothTime = 0.2f;
			// Only grounded frames damp the look-at height; falling frames hold the pre-jump
			// value.
			currentLookAtPosY = Mathf.SmoothDamp(currentLookAtPosY,
					whoToLookAt.position.y + 2.2f, ref yLookAtPos_Velocity, lookAtPos_smoothTime);
			lookAtPos.y = currentLookAtPosY;
		}
		else {
			lookAtPos.y = playerPosY_BeforeJump;
		}
		lookAtPos.z = whoToLookAt.localPosition.z;
		
		// Always look at the target.
		transform.LookAt(lookAtPos);
	}
}
