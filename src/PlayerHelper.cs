/*
 * Moves the player forward and sideways during the dragon ride, when Global.player.isDragonItem is
 * true, and handles pickups, collisions and automatic turns along the track. Each frame
 * UpdateInput turns tilt or the horizontal axis into moveDirection.x, then MoveUpdate resolves
 * pending turns, steers back to the lane centre after a turn, clamps the sideways offset and
 * translates the transform. Trigger callbacks set the turn flags that Check_Turn consumes, and
 * Turn asks levelMaker for the new centre line that correction and the clamp measure against.
 * onPickUp_Player spends coins to start the ride and Wait_DragonFx ends it.
 */
using UnityEngine;
using System.Collections;

public class PlayerHelper : MonoBehaviour
{
	public float speedLeftRight = 6.0f;
	public float speedForward = 30.0f;
	public AudioClip coinSound;
	public GameObject dragonSpeedFx;

	/// <summary>
	/// Only x is written; after input handling it is -1, 0 or 1 and scales speedLeftRight in
	/// MoveUpdate.
	/// </summary>
	Vector3 moveDirection = Vector3.zero;

	bool canTurn;
	bool canTurnLeft;
	bool canTurnRight;
	/// <summary>
	/// -1 means undecided, 1 steering left toward the centre, 2 steering right, 0 arrived and about
	/// to snap.
	/// </summary>
	int _centerCorrection_state = -1;
	public bool isCenterCorrection;

	bool canMoveLeft;
	bool canMoveRight;
	
	Vector3 playerVelocity;
	public Vector3 _inputAccel = Vector3.zero;

	float _platformPosX;
	/// <summary>
	/// Sideways coordinate of the current lane centre in the player's rotated frame; set by Turn
	/// and used as the reference for centre correction and the 1.6 clamp.
	/// </summary>
	float _curPlatformPosX;
	
	GameObject goCamera;
	SoundManager soundManager;
	AudioChannels audioChannel;
	LevelMaker levelMaker;

	void Awake()
	{
		Global.playerHelper = this;
	}

	void Start()
	{
		goCamera = GameObject.Find("Main Camera");

		GameObject goSoundManager = GameObject.Find("SoundManager");
		soundManager = goSoundManager.GetComponent<SoundManager>();

		GameObject goAudioChannel = GameObject.Find("Audio");
		audioChannel = goAudioChannel.GetComponent<AudioChannels>();

		GameObject goLevelMaker = GameObject.Find("LevelMaker");
		levelMaker = goLevelMaker.GetComponent<LevelMaker>();

		animation["run"].speed = 1.5f;
		Reset();
	}

	public void Reset()
	{
		canMoveLeft = true;
		canMoveRight = true;

		_centerCorrection_state = -1;
		_curPlatformPosX = 0;

		canTurn = false;
		canTurnLeft = false;
		canTurnRight = false;

		_inputAccel = Vector3.zero;
	}

	public Vector3 GetMoveDirection()
	{
		return moveDirection;
	}

	public float Get_CurPlatformPosX()
	{
		return _curPlatformPosX;
	}

	void Update()
	{
		if( false == Global.player.isDragonItem )return;

		UpdateInput();
		MoveUpdate();
	}

	void Check_Turn()
	{
		// Nothing happens until a turning trigger has set a flag; all three are cleared before
		// turning so one trigger yields one turn.
		if( canTurn == false && canTurnLeft == false && canTurnRight == false )return;

		bool isValid = true;

		if( isValid ){
			canTurn = false;
			canTurnLeft = false;
			canTurnRight = false;
		
			Platform.BlockType bt = levelMaker.GetCurrent_TurnBlockType();
			if( bt == Platform.BlockType.BT_BOTH_TURN )
			{
				DebugX.Log("[Player] AutoTurn BT_BOTH_TURN");
				// Rolls of 0 to 4 and 9 turn right and 5 to 8 turn left, so right is chosen 6
				// times in 10.
				int randNum = Random.Range(0,10);
				if( randNum >= 0 && randNum < 5 ){
					this.Turn("Right");
				}
				else if( randNum >= 5 && randNum < 9 ){
					this.Turn("Left");
				}
				else{
					this.Turn("Right");
				}
			}
			else if( bt == Platform.BlockType.BT_RIGHT_TURN ){
				DebugX.Log("[Player] AutoTurn BT_RIGHT_TURN");
				this.Turn("Right");
			}
			else if( bt == Platform.BlockType.BT_LEFT_TURN ){
				DebugX.Log("[Player] AutoTurn BT_LEFT_TURN");
				this.Turn("Left");
			}
		}
	}

	void Check_CenterCorrection()
	{
		if( isCenterCorrection ){
			// InverseTransformDirection rotates the world position into the player's axes without
			// translating it, so x is the sideways coordinate along the current heading,
			// comparable to _curPlatformPosX.
			Vector3 pos = transform.InverseTransformDirection(transform.position);
			float px = pos.x;
			if( _centerCorrection_state == -1 ){
				if( px > _curPlatformPosX ){
					_centerCorrection_state = 1;
				}
				else if( px < _curPlatformPosX ){
					_centerCorrection_state = 2;
				}
				else if( px == _curPlatformPosX ){
					_centerCorrection_state = 0;
				}
			}
			else if( _centerCorrection_state == 1 ){
				// This runs after UpdateInput in MoveUpdate, so while correcting it overrides the
				// player's steering for the frame.
				moveDirection.x = -1;
				if( px <= _curPlatformPosX ){
					_centerCorrection_state = 0;
				}
			}
			else if( _centerCorrection_state == 2 ){
				moveDirection.x = 1;
				if( px >= _curPlatformPosX ){
					_centerCorrection_state = 0;
				}
			}
			else if( _centerCorrection_state == 0 ){
				DebugX.Log("[Player Check_CenterCorrection()] _centerCorrection_state == 0");
				_centerCorrection_state = -1;
				isCenterCorrection = false;
				moveDirection.x = 0;
				
				// Snaps exactly onto the centre and rotates back to world space, since the
				// per-frame steps can overshoot.
				Vector3 new_pos = new Vector3(_curPlatformPosX, pos.y, pos.z);
				new_pos = transform.TransformDirection(new_pos);
				transform.position = new_pos;
			}
		}
	}
	
    void UpdateInput()
    {
		if( Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer )
		{
			if( Global.cameraScript._state == SimpleCamera.eState.Game ){
				// Averages the previous value with the new reading; e.g. 0 then 0.2 gives 0.1,
				// above the 0.05 dead zone, so x becomes 1 if canMoveRight still holds.
				_inputAccel = (_inputAccel + Input.acceleration) * 0.5f;	// smoothing
				moveDirection.x = _inputAccel.x;

				if( moveDirection.x > 0.05f && canMoveRight == true ){
					moveDirection.x = 1;
				}
		        else if( moveDirection.x < -0.05f &&  canMoveLeft == true){
		        	moveDirection.x = -1;
		        }
			    else{
			    	moveDirection.x = 0;
			    }
			}
		}else{
	        if( Global.cameraScript._state == SimpleCamera.eState.Game )
			{
				// The keyboard and joystick path uses a wider 0.3 dead zone; a blocked side yields
				// 0 rather than a partial value.
				moveDirection.x = Input.GetAxis("Horizontal");

		        if( moveDirection.x > 0.3f && canMoveRight == true ){
		        	moveDirection.x = 1;
		        }
		        else if( moveDirection.x < -0.3f &&  canMoveLeft == true){
		        	moveDirection.x = -1;
		        }
			    else{
			    	moveDirection.x = 0;
			    }
			}
		}
    }
	
    void MoveUpdate()
    {
		Check_Turn();
		Check_CenterCorrection();

		if( Global.cameraScript._state == SimpleCamera.eState.Game )
		{
			// Both sides reopen each frame and close again only if the offset is at the limit; the
			// flags then gate the next frame's UpdateInput.
			canMoveRight = true;
			canMoveLeft = true;

			Vector3 pos = transform.InverseTransformDirection(transform.position);

			float diffX = 1.6f;
			// With diffX 1.6 and a centre of 0, an offset of 1.7 is pulled back to 1.6 and
			// steering right is refused.
			if( (pos.x - _curPlatformPosX) >= diffX ){
				canMoveRight = false;

				Vector3 new_pos = new Vector3(_curPlatformPosX+diffX, pos.y, pos.z);
				new_pos = transform.TransformDirection(new_pos);
				transform.position = new_pos;
			}
			if( (pos.x - _curPlatformPosX) <= -diffX ){
				canMoveLeft = false;

				Vector3 new_pos = new Vector3(_curPlatformPosX-diffX, pos.y, pos.z);
				new_pos = transform.TransformDirection(new_pos);
				transform.position = new_pos;
			}
		}

		// Forward speed is set to 36 units per second here whatever the field held before;
		// Translate in Space.Self moves along the player's own heading.
		speedForward = 36;
		playerVelocity.x = moveDirection.x * speedLeftRight;
		playerVelocity.y = 0f;
		playerVelocity.z = speedForward;

		transform.Translate(playerVelocity * Time.deltaTime,Space.Self);
		
		animation.Play("run");
    }

	void Turn( string _dir )
	{
		// No rotation happens unless levelMaker reports a turn block.
		if( levelMaker.Check_TurnBlock() == false ){
			return;
		}
		canTurn = false;
		canTurnLeft = false;
		canTurnRight = false;

		soundManager.PlayEffect( soundManager.turnSound );

		if( _dir == "Left" ){
			transform.eulerAngles += new Vector3(0, -90, 0);
		}
		else if( _dir == "Right" ){
			transform.eulerAngles += new Vector3(0, 90, 0);
		}

		// After a 90 degree rotation the local x axis changes, so a new centre is fetched for that
		// direction and correction starts.
		isCenterCorrection = true;
		_curPlatformPosX = levelMaker.Get_CenterPosX_Of_TurnBlock( _dir );

		// Leaving a T junction clears levelMaker's flag and hands it the chosen direction.
		if( levelMaker._isState_TurnT == true ){	// end of turnT
			levelMaker._isState_TurnT = false;
			levelMaker.ReturnTo_State_NotTurnT( _dir );
		}
	}

	void OnTriggerEnter(Collider other)
	{
		// Pickups and hits are ignored while the camera is in its Fall state.
		if( goCamera.GetComponent<SimpleCamera>()._state == SimpleCamera.eState.Fall )return;

		if( other.tag == "Coin" )
		{
			Global.player.Inc_Score(10);
			Global.player.Inc_CoinCount(1);

			soundManager.PlayEffect(coinSound);

			levelMaker.Remove_PlaformObject(other.gameObject);
		}
		else if( other.tag == "Item_Speed" )
		{
			Global.player.Inc_Score(100);
			soundManager.PlayEffect(coinSound);

			levelMaker.Remove_PlaformObject(other.gameObject);
		}
		else if( other.tag == "Item_Magnet" )
		{
			Global.player.Inc_Score(100);
			soundManager.PlayEffect(coinSound);
			
			levelMaker.Remove_PlaformObject(other.gameObject);
		}
		else if( other.tag == "Enemy" ){
			Enemy enemy = other.gameObject.GetComponent<Enemy>();
			enemy.changeState(Enemy.eState.Blow);
			audioChannel.PlayOneShot(soundManager.crash5Sound);
		}
		else if( other.tag == "Golem" ){
			Golem golem = other.gameObject.GetComponent<Golem>();
			golem.changeState(Golem.eState.Blow);
			audioChannel.PlayOneShot(soundManager.crash5Sound);
		}
		else if( other.tag == "Obstacle" ){
			Obstacle obstacle = other.gameObject.GetComponent<Obstacle>();
			obstacle.changeState(Obstacle.eState.Blow);
			audioChannel.PlayOneShot(soundManager.crash5Sound);
		}
		else if( other.tag == "Turning" )
		{
			canTurn = true;
		}
		else if( other.tag == "Turning Left" )
		{
			canTurnLeft = true;
		}
		else if( other.tag == "Turning Right" )
		{
			canTurnRight = true;
		}
		else{	// "Platform"
			DebugX.Log("-----------------PlayerHelper TriggerEnter = "+other.name);
		}

		// This is checked by object name, independently of the tag branch above. The pillar is
		// replaced by a broken prefab whose pieces get a random impulse along the main camera's
		// axes and a random torque, and they are destroyed after 3 seconds.
		if( other.name == "stage03_obj05(Clone)" ){

			GameObject goPillar = other.gameObject;

			levelMaker.Remove_PlaformObject(goPillar);

			GameObject break_pillar = (GameObject)Instantiate( Global.prefabLoader.stage03_pillar_break );
			break_pillar.transform.position = goPillar.transform.position;
			break_pillar.transform.rotation = goPillar.transform.rotation;


			Vector3 localForce = new Vector3(Random.Range(0f,5f),Random.Range(2f,5f),Random.Range(10f,16f));
			localForce = Global.mainCamera.transform.TransformDirection(localForce);

			foreach( Transform item in break_pillar.transform ){
				item.rigidbody.AddForce(localForce,ForceMode.Impulse);
				item.rigidbody.AddTorque( new Vector3(Random.Range(0f,60f),Random.Range(0f,60f),Random.Range(0f,60f)) );
			}
			Destroy( break_pillar, 3);
			soundManager.PlayEffect(soundManager.crash3Sound);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if( other.tag == "Turning" )
		{
			canTurn = false;
		}
		else if( other.tag == "Turning Left" )
		{
			canTurnLeft = false;
		}
		else if( other.tag == "Turning Right" )
		{
			canTurnRight = false;
		}
	}

	void OnCollisionEnter(Collision hit)
	{
		DebugX.Log("-----------------[PlayerHelper] OnCollisionEnter = "+hit.gameObject.name);
		if( hit.gameObject.name == "stage03_obj07(Clone)" ){

			GameObject goObject = hit.collider.gameObject;

			levelMaker.Remove_PlaformObject(goObject);

			GameObject break_object = (GameObject)Instantiate( Global.prefabLoader.stage03_dog_break );
			break_object.transform.position = goObject.transform.position;
			break_object.transform.rotation = goObject.transform.rotation;

			Vector3 localForce = new Vector3(0,0,10);
			// Pushes the fragments 10 units along the player's forward direction.
			localForce = transform.TransformDirection(localForce);

			foreach( Transform item in break_object.transform ){
				item.rigidbody.AddForce(localForce,ForceMode.Impulse);
			}
			Destroy( break_object, 3);
			soundManager.PlayEffect(soundManager.crash4Sound);
		}
		else if( hit.gameObject.name.Contains("sculpture01_Part") ){
			Destroy( hit.collider.gameObject );
		}
		else if( hit.gameObject.name.Contains("frag") ){
			Destroy( hit.collider.gameObject );
		}
	}

	public void onPickUp_Player()
	{
		DebugX.Log("-----------------[PlayerHelper] onPickUp_Player() ");
		// Needs at least 800 coins; with fewer the ride does not start and nothing is spent.
		if( GameRecord.Instance.Coin >= 800 ){
			GameRecord.Instance.Coin -= 800;
		}
		else{
			return;
		}
		Global.player.isDragonItem = true;
		Global.player.SetAutoTurn(true);
		Global.player.onRide_Dragon();

		soundManager.PlayEffect(soundManager.itemSound);

		dragonSpeedFx.particleEmitter.emit = true;
		StartCoroutine("Wait_DragonFx");
	}

	IEnumerator Wait_DragonFx(){

		int itemLevel = GameRecord.Instance.equipItems[3];
		// Ride length grows by 2 seconds per level of equipItems[3]; level 3 gives 14 seconds.
		int sec = 8+(itemLevel*2);

		yield return new WaitForSeconds(sec);

		Global.player.isDragonItem = false;

		dragonSpeedFx.particleEmitter.emit = false;

		Global.player.onFall_Dragon();
	}
}
