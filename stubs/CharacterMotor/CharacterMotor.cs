// Stand-in for the standard CharacterMotor: moves the CharacterController each frame from inputMoveDirection and the speed limits, and jumps under gravity, sending OnJump and OnLand.
using UnityEngine;

public class CharacterMotorMovement
{
	public float maxForwardSpeed = 10f;
	public float maxSidewaysSpeed = 10f;
	public float maxBackwardsSpeed = 10f;
	public float gravity = 20f;
}

public class CharacterMotorJumping
{
	public bool enabled = true;
	/// <summary>Height of a jump above the point it leaves from.</summary>
	public float baseHeight = 1f;
}

public class CharacterMotor : MonoBehaviour
{
	public bool canControl = true;
	/// <summary>World-space direction wanted, length up to 1; scaled by the speed limit of each local axis.</summary>
	public Vector3 inputMoveDirection = Vector3.zero;
	/// <summary>A request to jump, taken (and cleared) when the motor is on the ground.</summary>
	public bool inputJump;
	public CharacterMotorMovement movement = new CharacterMotorMovement();
	public CharacterMotorJumping jumping = new CharacterMotorJumping();

	CharacterController mController;
	float mVerticalSpeed;
	float mGroundY;
	bool mJumping;

	void Update()
	{
		if (mController == null) mController = GetComponent<CharacterController>();
		Vector3 local = canControl ? transform.InverseTransformDirection(inputMoveDirection) : Vector3.zero;
		local.x *= movement.maxSidewaysSpeed;
		local.y = 0f;
		local.z *= local.z > 0f ? movement.maxForwardSpeed : movement.maxBackwardsSpeed;
		Vector3 velocity = transform.TransformDirection(local);

		if (!mJumping && inputJump && jumping.enabled && canControl)
		{
			inputJump = false;
			mJumping = true;
			mGroundY = transform.position.y;
			mVerticalSpeed = Mathf.Sqrt(2f * movement.gravity * jumping.baseHeight);
			SendMessage("OnJump", null, SendMessageOptions.DontRequireReceiver);
		}
		if (mJumping) mVerticalSpeed -= movement.gravity * Time.deltaTime;
		velocity.y = mVerticalSpeed;
		mController.Move(velocity * Time.deltaTime);

		if (mJumping && mVerticalSpeed < 0f && transform.position.y <= mGroundY)
		{
			mController.Move(new Vector3(0f, mGroundY - transform.position.y, 0f));
			mJumping = false;
			mVerticalSpeed = 0f;
			SendMessage("OnLand", null, SendMessageOptions.DontRequireReceiver);
		}
		mController.isGrounded = !mJumping;
	}

	public bool IsJumping() { return mJumping; }

	public bool IsGrounded() { return !mJumping; }

	/// <summary>Replaces the motion: an upward speed starts a jump from here, anything else leaves the motor on the ground where it is.</summary>
	public void SetVelocity(Vector3 velocity)
	{
		mVerticalSpeed = Mathf.Max(velocity.y, 0f);
		mJumping = mVerticalSpeed > 0f;
		mGroundY = transform.position.y;
	}
}
