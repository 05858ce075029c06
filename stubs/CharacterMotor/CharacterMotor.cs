// Stand-in for the standard CharacterMotor: moves the CharacterController each frame from inputMoveDirection and the speed limits, and under gravity whenever it is off its ground, the height it starts at: a jump asked for on the ground rises to jumping.baseHeight (one asked for in the air is dropped), a runner lifted or stopped in the air falls back, and each lands on that height, sending OnJump and OnLand.
using UnityEngine;

public class CharacterMotorMovement
{
	public float maxForwardSpeed = 10f;
	public float maxSidewaysSpeed = 10f;
	public float maxBackwardsSpeed = 10f;
}

public class CharacterMotorJumping
{
	/// <summary>Height of a jump above the point it leaves from.</summary>
	public float baseHeight = 1f;
}

public class CharacterMotor : MonoBehaviour
{
	/// <summary>World-space direction wanted, length up to 1; scaled by the speed limit of each local axis.</summary>
	public Vector3 inputMoveDirection = Vector3.zero;
	/// <summary>A request to jump, taken (and cleared) at the next update: it jumps on the ground and is dropped in the air.</summary>
	public bool inputJump;
	public CharacterMotorMovement movement = new CharacterMotorMovement();
	public CharacterMotorJumping jumping = new CharacterMotorJumping();

	const float Gravity = 20f;

	CharacterController mController;
	float mVerticalSpeed;
	float mGroundY;
	bool mGrounded = true;
	bool mJumping;

	void Start()
	{
		mGroundY = transform.position.y;
	}

	void Update()
	{
		if (mController == null) mController = GetComponent<CharacterController>();
		Vector3 local = transform.InverseTransformDirection(inputMoveDirection);
		local.x *= movement.maxSidewaysSpeed;
		local.y = 0f;
		local.z *= local.z > 0f ? movement.maxForwardSpeed : movement.maxBackwardsSpeed;
		Vector3 velocity = transform.TransformDirection(local);

		if (inputJump && mGrounded)
		{
			mJumping = true;
			mVerticalSpeed = Mathf.Sqrt(2f * Gravity * jumping.baseHeight);
			SendMessage("OnJump", null, SendMessageOptions.DontRequireReceiver);
		}
		inputJump = false;
		if (mVerticalSpeed != 0f || transform.position.y > mGroundY) mGrounded = false;
		if (!mGrounded) mVerticalSpeed -= Gravity * Time.deltaTime;
		velocity.y = mVerticalSpeed;
		mController.Move(velocity * Time.deltaTime);

		if (!mGrounded && mVerticalSpeed <= 0f && transform.position.y <= mGroundY)
		{
			mController.Move(new Vector3(0f, mGroundY - transform.position.y, 0f));
			mGrounded = true;
			mJumping = false;
			mVerticalSpeed = 0f;
			SendMessage("OnLand", null, SendMessageOptions.DontRequireReceiver);
		}
		mController.isGrounded = mGrounded;
	}

	public bool IsJumping() { return mJumping; }

	public bool IsGrounded() { return mGrounded; }

	/// <summary>Replaces the vertical motion; the ground stays where it was, so the motor comes back to it from any height.</summary>
	public void SetVelocity(Vector3 velocity)
	{
		mVerticalSpeed = velocity.y;
	}
}
