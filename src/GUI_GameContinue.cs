/*
 * Runs the continue offer that leads either back into the run or to the result screen. The same
 * script sits on the panel, its buttons and its timer label, and OnEnable and OnClick branch on
 * the GameObject name. The timer label counts down ten seconds, then pops the panel and goes to
 * the result screen, unless the game controller's _isStopContinueCount is set. Paying candy or
 * choosing the ad sets that flag first, so the countdown cannot end the run while a continue is
 * being granted.
 */
using UnityEngine;

public class GUI_GameContinue : MonoBehaviour {

	public UILabel label_candyCount;
	
	public UILabel label_timer;
	public GameObject button_Ad;

	public GameObject gui_title;	
	public GameObject gui_gamePlay;
	public GameObject gui_playerSelect;
	
	public TweenPosition _tweenPosition;
	
	NguiController nguiController;
	private UnityAdsHelper unityAdsHelper;
	
	private bool _isOnTimer;
	private float _time;

	
	
	// Use this for initialization
	void Start () {
		GameObject nguiGO = GameObject.Find ("NguiController");
		nguiController = nguiGO.GetComponent<NguiController>();
		
		GameObject adsGO = GameObject.Find ("UnityAdsHelper");
		unityAdsHelper = adsGO.GetComponent<UnityAdsHelper>();
	}
	
	void OnEnable () {
		if(gameObject.name == "Panel")		
		{
			TweenPosition t = GetComponent<TweenPosition>();
			t.ResetToBeginning();
			t.Play(true);
			
			// _rewardAd_ContinueCount rises by one on each ad continue. From 3 upward, the ad
			// button stays hidden.
			if(Global.gameController._rewardAd_ContinueCount >= 3) {
				button_Ad.SetActive (false);
			}
			else {
				button_Ad.SetActive (true);
			}
		}
		
		else if(gameObject.name == "Button_CandyContinue")
		{
			int candyCount = Global.gameController.GetContinueCandyCount();
			label_candyCount.text = "x" + candyCount;

		}
		
		else if(gameObject.name == "Label_Timer")
		{
			_isOnTimer = true;
			_time = 0;
		}
	}	
	
	void Update ()
	{
		if(_isOnTimer == true) {
			if(Global.gameController._isStopContinueCount == true) {
				return;
			}

			_time += Time.deltaTime;
			// Counts remaining whole seconds in scaled time, so it stalls while timeScale is 0.
			// After 2.4 s, t is 8 and the label shows 7. The label reads 0 during the last second,
			// and the popup closes when t reaches 0 after 10 s.
			int t = 10 - (int) _time;

			label_timer.text = ""+(t-1);
			
			if(t <= 0) {
				_isOnTimer = false;
				Global.nguiController.Pop ();
				Global.gameController.GoTo_GameResult();
			}
		}
	}
	
	void OnClick ()
	{
		Global.soundManager.PlayEffect (Global.soundManager.buttonSound);
		
		string btnName = this.gameObject.name;
		DebugX.Log("OnClick ()  name = " + btnName);
		
		// Skip
		if(btnName == "Button_Skip"){
			Global.nguiController.Pop ();
			Global.gameController.GoTo_GameResult();	
		}
	
		// Continue with candy
	
		else if(btnName == "Button_CandyContinue"){						
			int candyCount = Global.gameController.GetContinueCandyCount();
			
			// With too little candy nothing happens: the popup stays and the timer keeps running.
			if(GameRecord.Instance.Candy >= candyCount) {
				GameRecord.Instance.Candy -= candyCount;
				
				// Timer를 멈추고 Continue Popup 인 경우만 게임을 진행시킨다
				Global.gameController._isStopContinueCount = true;
				Global.nguiController.Pop ();
				Global.gameController.GameContinue ();	
			}
		}
		else if(btnName == "Button_Ad"){
			Global.gameController._rewardAd_ContinueCount ++;
			
			// Timer를 멈추고 Continue Popup 인 경우만 게임을 진행시킨다
			Global.gameController._isStopContinueCount = true;
			
			// The stop flag and the ad type are set before the rewarded ad is shown. What follows
			// the ad is left to UnityAdsHelper.
			unityAdsHelper.SetAdType(1);
			unityAdsHelper.ShowRewardedAd();
		}		
		else if(btnName == "Button_Menu")
		{
			nguiController.Push(Global.gameUIController.gui_GameMenu, false);
			_tweenPosition.ResetToBeginning ();	
			_tweenPosition.Play(true);
		}
		else if(btnName == "Button_Coin") {
			nguiController.Push(Global.gameUIController.gui_BuyCoin, false);
			Global.gameUIController.onSelect_CoinTab();
		}
		else if(btnName == "Button_Candy") {
			nguiController.Push(Global.gameUIController.gui_BuyCoin, false);
			Global.gameUIController.onSelect_CandyTab();
		}
		else if(btnName == "Button_Ranking") {	
			if(Social.localUser.authenticated) {
				Social.ShowLeaderboardUI();			
			}
		}
	}
}
