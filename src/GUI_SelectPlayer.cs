/*
 * Drives a character-select screen where a camera slides along x between character objects,
 * showing the focused character's description and its start or buy button. The same script sits on
 * several buttons and branches on gameObject.name. The chosen index is kept in static
 * _selectPlayer, so every instance shares it. Left and Right step the index with wraparound, while
 * dragging other objects moves the camera and releasing snaps to the nearest character. Start
 * either launches with an owned character or spends coins or candy to unlock it. Character arrays
 * come from the Kakao or the regular setup, depending on GameConstant.FOR_KAKAO.
 */
using UnityEngine;

public class GUI_SelectPlayer : MonoBehaviour {
	/// <summary>
	/// OnPress and OnDrag return early when this is null, but FocusCamera, Recenter and
	/// GetPositionInWorld use it without a check.
	/// </summary>
	public Camera _targetCamera;                // set this to null if you don't want
	private NguiController _nguiController;
	
	public GameObject centeredObject { get { return _centeredObject; } }
	
	Vector3 _touchDownPosition;
	GameObject _centeredObject;
	/// <summary>
	/// Static, so the index one button changes is the one every other instance of this script
	/// reads.
	/// </summary>
	static int _selectPlayer;
	
	// Use this for initialization
	void Start () {
		
		GameObject controller = GameObject.Find("NguiController");
		_nguiController = controller.GetComponent<NguiController>();
	}

	/// <summary>
	/// Set in OnEnable and cleared by the next Update, which defers the description refresh by one
	/// frame after enabling.
	/// </summary>
	private bool _isEnable;
	void OnEnable() {
		// Only the Button_Right instance copies Global.selectPlayer into the shared index and
		// snaps the camera there instantly. Other instances keep whatever index is already stored.
		if(gameObject.name == "Button_Right") {
			_selectPlayer = Global.selectPlayer;
			if(!_isEnable) {
				_isEnable = true;
			}
			
			FocusCamera(_selectPlayer, true);
		}
		
	}
	
	// Update is called once per frame
	void Update() {
		
		if(_isEnable) {
			_isEnable = false;
			
			SetActive_PlayerDesc(_selectPlayer);
		}
	}
	
	/// <summary>
	/// Hides every description and start button, then shows the description for playerIndex. Owned
	/// characters share start button 0, whose Check child marks the active character. Locked
	/// characters get their own button.
	/// </summary>
	void SetActive_PlayerDesc(int playerIndex) {
		GUI_SelectPlayer_SetUp setUp = Global.gameUIController.gui_SelectPlayerSetUp;
		if(GameConstant.FOR_KAKAO == 1)
			setUp = Global.gameUIController.gui_SelectPlayerSetUp_Kakao;
		
		GameObject[] lp_player = setUp._array_player;
		GameObject[] lp_playerDesc = setUp._array_playerDesc;
		GameObject[] lp_startButton = setUp._array_startButton;
		
		// The loop length comes from _array_player, so _array_playerDesc and _array_startButton
		// must be at least as long.
		int count = lp_player.Length;
		
		if(count > 0) {
			for(int i = 0; i < count; i++) {
				Helper.SetActiveRecursively(lp_playerDesc[i], false);
				Helper.SetActiveRecursively(lp_startButton[i], false);
			}
			
			NGUITools.SetActive(lp_playerDesc[playerIndex], true);
			
			int unlock = GameRecord.Instance.playerItems[playerIndex];
			// Owned characters (unlock == 1) all share start button 0; its Check mark shows only
			// for the currently chosen character. Locked characters show their own buy button.
			if(unlock == 1) {
				Helper.SetActiveRecursively(lp_startButton[0], true);
				
				GameObject check = Helper.FindChild(lp_startButton[0], "Check");
				if(check) {
					bool isActive = false;
					if(playerIndex == Global.selectPlayer)
						isActive = true;
					
					Helper.SetActiveRecursively(check, isActive);
				}
			}
			else {
				Helper.SetActiveRecursively(lp_startButton[playerIndex], true);
			}
		}
	}
	
	/// <summary>
	/// Like SetActive_PlayerDesc but leaves the descriptions alone. It is used after an unlock, to
	/// swap the buy button for the shared start button.
	/// </summary>
	void SetActive_PlayerButton(int playerIndex) {
		GUI_SelectPlayer_SetUp setUp = Global.gameUIController.gui_SelectPlayerSetUp;
		if(GameConstant.FOR_KAKAO == 1)
			setUp = Global.gameUIController.gui_SelectPlayerSetUp_Kakao;
		
		GameObject[] lp_player = setUp._array_player;
		GameObject[] lp_startButton = setUp._array_startButton;
		
		int count = lp_player.Length;
		
		if(count > 0) {
			for(int i = 0; i < count; i++) {
				Helper.SetActiveRecursively(lp_startButton[i], false);
			}
			
			int unlock = GameRecord.Instance.playerItems[playerIndex];
			if(unlock == 1) {
				DebugX.Log ("[SetActive_PlayerButton] unlock == 1");
				Helper.SetActiveRecursively(lp_startButton[0], true);
				GameObject check = Helper.FindChild(lp_startButton[0], "Check");
				if(check) {
					bool isActive = false;
					if(playerIndex == Global.selectPlayer)
						isActive = true;
					
					Helper.SetActiveRecursively(check, isActive);
				}
			}
			else {
				Helper.SetActiveRecursively(lp_startButton[playerIndex], true);
			}
		}
	}
	
	/// <summary>
	/// Sets z to the distance from the camera to the nearest point on this object's collider
	/// bounds. ScreenToWorldPoint then projects the screen x and y onto a plane at that depth.
	/// </summary>
	Vector3 GetPositionInWorld(Vector3 touchPosition)
	{
		touchPosition.z = (collider.ClosestPointOnBounds(_targetCamera.transform.position) - _targetCamera.transform.position).magnitude;
		return _targetCamera.ScreenToWorldPoint(touchPosition);
	}
	
	/// <summary>
	/// Only x is taken from the character. The camera's current y and z are kept.
	/// </summary>
	void FocusCamera(int playerIndex, bool isInstant) {
		GUI_SelectPlayer_SetUp setUp = Global.gameUIController.gui_SelectPlayerSetUp;
		if(GameConstant.FOR_KAKAO == 1)
			setUp = Global.gameUIController.gui_SelectPlayerSetUp_Kakao;
		
		GameObject[] lp_player = setUp._array_player;
		Vector3 pos = _targetCamera.transform.position;
		pos.x = lp_player[playerIndex].transform.position.x;
		
		FocusCamera(pos, isInstant);
	}
	
	void FocusCamera(Vector3 targetPosition, bool isInstant) {
		if(isInstant) {
			_targetCamera.transform.position = targetPosition;
		}
		else {
			// Stops any running tween so it cannot fight the new one-second MoveTo.
			iTween.Stop(_targetCamera.gameObject);
			
			iTween.MoveTo(_targetCamera.gameObject, iTween.Hash(
				"x", targetPosition.x,
				"y", targetPosition.y,
				"z", targetPosition.z,
				"time", 1
			));
		}
	}
	
	int GetPlayerCount() {
		GUI_SelectPlayer_SetUp setUp = Global.gameUIController.gui_SelectPlayerSetUp;
		if(GameConstant.FOR_KAKAO == 1)
			setUp = Global.gameUIController.gui_SelectPlayerSetUp_Kakao;
		
		GameObject[] lp_player = setUp._array_player;
		return lp_player.Length;
	}
	
	void onSelectLeft() {
		if(Debug.isDebugBuild)
			Debug.Log("[ onSelectLeft() ]  _selectPlayer = " + _selectPlayer);
		
		int maxPlayer = GetPlayerCount();
		
		// Wraps below zero: with 5 characters, index 0 becomes -1 and then 4.
		_selectPlayer--;
		if(_selectPlayer < 0)
			_selectPlayer = maxPlayer-1;
		 
		FocusCamera(_selectPlayer, false);
		SetActive_PlayerDesc(_selectPlayer);
		
		if(Debug.isDebugBuild)
			Debug.Log("move to index = " + _selectPlayer);
	}
	
	void onSelectRight() {
		if(Debug.isDebugBuild)
			Debug.Log("[ onSelectRight() ] _selectPlayer = " + _selectPlayer);
		
		int maxPlayer = GetPlayerCount();
		
		// Wraps past the end: with 5 characters, index 4 becomes 5, which is above 4, so it goes
		// back to 0.
		_selectPlayer++;
		if(_selectPlayer > maxPlayer-1)
			_selectPlayer = 0;
		
		if(Debug.isDebugBuild)
			Debug.Log("maxPlayer = " + maxPlayer);
		
		FocusCamera(_selectPlayer, false);
		SetActive_PlayerDesc(_selectPlayer);
		
		if(Debug.isDebugBuild)
			Debug.Log("move to index = " + _selectPlayer);
	}
	
	/// <summary>
	/// Picks the character with the smallest squared 3D distance to the camera, then tweens to it
	/// and refreshes the description. Because the comparison is strict, a tie keeps the earlier
	/// index. With no characters, closest stays null and the index is unchanged.
	/// </summary>
	void Recenter() {
		// Find the closest draggable object
		float mag = float.MaxValue;
		Transform closest = null;
		int index = 0;
		
		GUI_SelectPlayer_SetUp setUp = Global.gameUIController.gui_SelectPlayerSetUp;
		if(GameConstant.FOR_KAKAO == 1)
			setUp = Global.gameUIController.gui_SelectPlayerSetUp_Kakao;
		
		GameObject[] lp_player = setUp._array_player;
		
		for (int i = 0, imax = lp_player.Length; i < imax; ++i)
		{
			GameObject go = lp_player[i];
			Transform t = go.transform;
			float sqrDist = (t.position - _targetCamera.transform.position).sqrMagnitude;

			if (sqrDist < mag)
			{
				mag = sqrDist;
				closest = t;
				index = i;
			}
		}
		
		// Center the draggable object
		if (closest != null)
		{
			_centeredObject = closest.gameObject;
			_selectPlayer = index;
			FocusCamera(_selectPlayer, false);
			
			SetActive_PlayerDesc(_selectPlayer);
		}
		else
		{
			_centeredObject = null;
		}
	}

	public void OnPress (bool isDown)
	{
		DebugX.Log ("[GUI_SelectPlayer] OnPress() isDown = " + isDown);
		if (_targetCamera == null) return;

		// The arrow buttons do not drag or recenter, so a press on them only leads to their
		// OnClick step.
		if(gameObject.name == "Button_Left" || gameObject.name == "Button_Right")
			return;
		
		if (isDown)
		{
			// On press, any camera tween is stopped so the drag takes over from the current
			// position. On release, Recenter snaps to a character.
			iTween.Stop(_targetCamera.gameObject);
			_touchDownPosition = Input.mousePosition;
		}
		else
		{
			Recenter();
		}
	}
	
	public void OnDrag ()
	{
		if (_targetCamera == null) return;

		if(gameObject.name == "Button_Left" || gameObject.name == "Button_Right")
			return;
		
		
		// Each drag frame converts the previous and current pointer positions to world space and
		// shifts camera x by their difference, so the view follows the pointer. The current
		// position then becomes the reference for the next frame.
		if (_touchDownPosition != Input.mousePosition) {
			// Figure out the world delta from previous position to current position
			Vector3 touchPosition = Input.mousePosition;
			Vector3 cameraPosition = _targetCamera.transform.position;
			cameraPosition.x += GetPositionInWorld(_touchDownPosition).x - GetPositionInWorld(touchPosition).x;
			
			_targetCamera.transform.position = cameraPosition;
			_touchDownPosition = touchPosition;
		}
		
	}

	void OnClick ()
	{
		Global.soundManager.PlayEffect(Global.soundManager.buttonSound);
		
		string clickName = gameObject.name;
		if(Debug.isDebugBuild)
			Debug.Log("OnClick () = " + clickName);
		
		// back button
		if(clickName == "Button_Back") {
			// When the object returned by Pop is named UI (GameOver), its coin and candy labels
			// are refreshed through fixed child paths. Renaming anything in that hierarchy breaks
			// the lookup.
			GameObject obj = _nguiController.Pop();
			
			if(obj.name == "UI (GameOver)") {
				Transform coinLabel = obj.transform.FindChild("Camera/Anchor/Panel/Coin Window/Button_Coin/UILabel (coin)");
				LabelGUI_TotalCoin totalCoin = coinLabel.GetComponent<LabelGUI_TotalCoin>();
				totalCoin.onUpdate();
		
				Transform candyLabel = obj.transform.FindChild("Camera/Anchor/Panel/Coin Window/Button_Candy/UILabel (candy)");
				LabelGUI_TotalCoin totalCandy = candyLabel.GetComponent<LabelGUI_TotalCoin>();
				totalCandy.onUpdate();
			}
		} 		
		// play start
		else if(clickName == "Button_Start") {
			onButton_GameStart();
		}
		else if(clickName == "Button_Play1" || 
				clickName == "Button_Play2" || 
				clickName == "Button_Play3" ||
				clickName == "Button_Play4" ||
				clickName == "Button_Play5") {
			onButton_GameStart();
		}
		else if(clickName == "Button_Store") {
			_nguiController.Push(Global.gameUIController.gui_UpgradeItem, true);
		}
		else if(clickName == "Button_Coin") { // buy coin
			_nguiController.Push(Global.gameUIController.gui_BuyCoin, true);
		}
		
		//--- move to right or left
		else if(clickName == "Button_Left") {
			onSelectLeft();
		}
		else if(clickName == "Button_Right") {
			onSelectRight();
		}
	}
	
	void ResetGame() {
		// reset gui
		_nguiController.Clear();
		_nguiController.Push(Global.gameUIController.gui_GamePlay, true);
		
		// reset camera position
		GameObject camera = GameObject.Find("Main Camera");
		SimpleCamera simpleCameraScript = camera.GetComponent<SimpleCamera>();
		simpleCameraScript._state = SimpleCamera.eState.Intro;
		
		// reset player state
		Global.player.Reset();
		Global.player.onStartRun();
		
		// reset level
		GameObject levelMaker = GameObject.Find("LevelMaker");
		LevelMaker levelMakerScript = levelMaker.GetComponent<LevelMaker>();
		levelMakerScript.Reset();
		
		// Any index above 4 falls back to 0 before it is handed to onChange_Player.
		if(_selectPlayer > 4) _selectPlayer = 0;
		
		levelMakerScript.onChange_Player(_selectPlayer);
	}
	
	/// <summary>
	/// On Kakao this refreshes through the asset setup. Otherwise it finds Button_Coin and
	/// Button_Candy under this object's grandparent, so the button must stay two levels below them.
	/// </summary>
	void Update_Asset() {
		if(GameConstant.FOR_KAKAO == 1) {
			GUI_Asset_SetUp assetSetUp = Global.gameUIController.gui_SelectPlayerSetUp_Kakao._gui_assetSetUp;
			assetSetUp.UpdateAsset();
		}
		else {
			Transform coinButton = transform.parent.parent.FindChild("Button_Coin");
			Transform coinLabel = coinButton.FindChild("UILabel (coin)");
			LabelGUI_TotalCoin totalCoin = coinLabel.GetComponent<LabelGUI_TotalCoin>();
			totalCoin.onUpdate();
			
			coinButton = transform.parent.parent.FindChild("Button_Candy");
			coinLabel = coinButton.FindChild("UILabel (candy)");
			LabelGUI_TotalCoin totalCandy = coinLabel.GetComponent<LabelGUI_TotalCoin>();
			totalCandy.onUpdate();
		}
		
	}
	
	void onButton_GameStart() {
		DebugX.Log("[GUI_SelectPlayer] onButton_GameStart()");
		
		// For an owned character, the player is switched first. Kakao then pushes its ready
		// screen, while other builds start from Idle or restart from GameOver. In any other game
		// state, only the player switch happens.
		int unlock = GameRecord.Instance.playerItems[_selectPlayer];
		if(unlock == 1) {
			Global.levelMaker.onChange_Player(_selectPlayer);
			
			if(GameConstant.FOR_KAKAO == 1) {
				GameObject obj = Global.gameUIController.gui_GameReady_Kakao;
				Global.nguiController.Push(obj, true);
			}
			else {
				if(Global.gameController.GetState() == GameController.eGameState.Idle) {
					Global.gameController.GameStart();
				} else if (Global.gameController.GetState() == GameController.eGameState.GameOver) {
					Global.gameController.GameRestart();
				}
			}
			
			return;
		}
		
		// if not unlock
		int price = 0;
		int index = _selectPlayer;
		int coinType = 0; // 0 = coin, 1 = candy
		if(index == 0) { // 짱구
			coinType = 0;
		} else if(index == 1) { // 철수
			coinType = 0;
		} else if(index == 2) { // 유리
			coinType = 0;
		} else if(index == 3) { // 맹구
			coinType = 0;
		} else if(index == 4) { // 흰둥
			coinType = 1;
		}
		
		if(index == 0) { // 짱구
			price = 0;
		} else if(index == 1) { // 철수
			price = 5000;
		} else if(index == 2) { // 유리
			price = 15000;
		} else if(index == 3) { // 맹구
			price = 20000;
		} else if(index == 4) { // 흰둥
			price = 30;
		}
		
		if(coinType == 0) {
			// For example, with 6000 coins, buying index 1 leaves 1000, marks it owned, saves,
			// refreshes the labels and shows the shared start button.
			if(GameRecord.Instance.Coin >= price) {
				DebugX.Log("[onButton_GameStart()] GameRecord.Instance.Coin >= price");
				GameRecord.Instance.Coin -= price;
				GameRecord.Instance.playerItems[index] = 1;
				GameRecord.Instance.Save();
				
				Update_Asset();
				SetActive_PlayerButton(index);
				
				GameObject soundObj = GameObject.Find("SoundManager");
				SoundManager soundMan = soundObj.GetComponent<SoundManager>();
				// The dog sound plays only for coin-bought characters 1 to 3.
				if(index == 1 || index == 2 || index == 3) {
					soundMan.PlayEffect(soundMan.readyDogSound);
				}
			}
			else {
				GameObject uiObj = GameObject.Find("GameUIController");
				GameUIController uiController = uiObj.GetComponent<GameUIController>();
				// When there are not enough coins, the coin alert is pushed and nothing is spent
				// or saved.
				_nguiController.Push(uiController.gui_Alert_Coin, false);
			}
		}
		else if(coinType == 1) {
			if(GameRecord.Instance.Candy >= price) {
				GameRecord.Instance.Candy -= price;
				GameRecord.Instance.playerItems[index] = 1;
				GameRecord.Instance.Save();
				
				Update_Asset();
				SetActive_PlayerButton(index);
				
				GameObject soundObj = GameObject.Find("SoundManager");
				SoundManager soundMan = soundObj.GetComponent<SoundManager>();
				if(index == Global.ePlayer.Cat) {
					soundMan.PlayEffect(soundMan.readyCatSound);
				}
			}
			else {
				GameObject uiObj = GameObject.Find("GameUIController");
				GameUIController uiController = uiObj.GetComponent<GameUIController>();
				// When there is not enough candy, the candy alert is pushed and the record stays
				// unchanged.
				_nguiController.Push(uiController.gui_Alert_Candy, false);
			}
		}
	}
}
