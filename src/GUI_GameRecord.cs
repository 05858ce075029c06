/*
 * Shows the player's saved records. Each time the object is enabled, OnEnable reads the best and
 * total values and the play count from GameRecord and writes them to the six labels as plain
 * integers. The values are not refreshed while the screen stays open, and the restart branch does
 * nothing beyond the click sound.
 */
using UnityEngine;

public class GUI_GameRecord : MonoBehaviour {

	public UILabel label_bestScore;
	public UILabel label_bestRun;
	public UILabel label_bestCoin;	
	public UILabel label_TotalRun;
	public UILabel label_TotalCoin;
	public UILabel label_gamePlayCount;

	// Use this for initialization
	void Start () {
	}
	
	void OnEnable ()
	{
		DebugX.Log("[GUI_GameRecord] OnEnable ()");
		
		int bestScore = GameRecord.Instance.BestScore;
		int bestDistance = GameRecord.Instance.BestDistance;
		int bestCoin = GameRecord.Instance.BestCoin;
		
		int totalDistance = GameRecord.Instance.TotalDistance;
		int totalCoin = GameRecord.Instance.TotalCoin;
		
		int totalGamePlay = GameRecord.Instance.TotalGamePlay;
		
		label_bestScore.text = bestScore.ToString();
		label_bestRun.text = bestDistance.ToString();
		label_bestCoin.text = bestCoin.ToString();
		label_TotalRun.text = totalDistance.ToString();
		label_TotalCoin.text = totalCoin.ToString();
		label_gamePlayCount.text = totalGamePlay.ToString();
	}

	void OnClick ()
	{
		Global.soundManager.PlayEffect (Global.soundManager.buttonSound);
		
		string btnName = this.gameObject.name;
		Debug.Log("OnClick ()  name = " + btnName);
		
		if(btnName == "Button_Restart"){

		}		
	}

}
