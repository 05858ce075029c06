/*
 * Registers its GameObject in Global, replays an intro animation chosen by _state every frame, and
 * moves the player to the sibling PlayerNode before starting the run.
 */
using UnityEngine;

public class IntroCamera : MonoBehaviour
{
	public int _state = 0;

	void Awake()
	{
		Global.introCamera = gameObject;
	}

	void OnEnable()
	{

	}

	void Start ()
	{
	}

	public void Reset()
	{
		GameObject objPlayerNode = Helper.FindChild(this.transform.parent.gameObject, "PlayerNode");
		
		Global.player.transform.position = objPlayerNode.transform.position;
		Global.player.transform.rotation = objPlayerNode.transform.rotation;

	}

	/// <summary>
	/// Values other than 0 and 1 start no animation.
	/// </summary>
	void LateUpdate ()
	{
		if(_state == 0)
		{
				animation.Play("intro_camera01");
		}
		else if(_state == 1)
		{
				animation.Play("intro_camera02");
		}
	}

	public void SetCameraState(int x)
	{
		_state = x;
	}

	public void onOneJump()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		player.GetComponent<Player>().onOneJump();
	}


	/// <summary>
	/// Global.player must be set and the parent must have a PlayerNode child before this runs,
	/// because Reset is called before the tagged player is reset and started.
	/// </summary>
	public void onStartRun()
	{
		Reset();

		GameObject player = GameObject.FindGameObjectWithTag("Player");
		player.GetComponent<Player>().Reset();
		player.GetComponent<Player>().onStartRun();
	}
}
