/*
 * Shows the player's level, candy and coin totals from the game record in three labels, refreshing
 * on each enable or whenever UpdateAsset is called.
 */
using UnityEngine;

public class GUI_Asset_SetUp : MonoBehaviour {

	public UILabel label_Level;
	public UILabel label_Candy;
	public UILabel label_Coin;

	#region REGION_Unity
	
	void Start () {
		
	}
	void OnEnable () {
		UpdateAsset();
	}
	
	#endregion

	public void UpdateAsset()
	{
		//LEVEL
		int level = GameRecord.Instance.Level;
		label_Level.text = level.ToString();
		//CANDY
		int candy = GameRecord.Instance.Candy;
		label_Candy.text = candy.ToString();
		//COIN
		int coin = GameRecord.Instance.Coin;
		label_Coin.text = coin.ToString();
	}

	
}
