using UnityEngine;

/// <summary>
/// A label showing the saved coins, or the saved candy when isCandy is set.
/// </summary>
public class LabelGUI_TotalCoin : MonoBehaviour
{
	public bool isCandy = false;

	void OnEnable()
	{
		onUpdate();
	}

	public void onUpdate()
	{
		UILabel label = GetComponent<UILabel>();
		if(isCandy)
			label.text = GameRecord.Instance.Candy.ToString();
		else
			label.text = GameRecord.Instance.Coin.ToString();
	}
}
