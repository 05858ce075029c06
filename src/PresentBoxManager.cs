using UnityEngine;

/// <summary>
/// The present box of the plain title: a present of coins comes due every few minutes of play, is
/// opened from the main menu, can be doubled by watching an ad and is added to the saved coins
/// when the present screen is closed.
/// </summary>
public class PresentBoxManager : MonoBehaviour
{
	public bool _isPresentTime = false;
	public UILabel label_Coin;

	private const float PRESENT_INTERVAL = 180f;
	private float _waitTime = 0f;
	private int _presentCoin = 0;
	private bool _isDouble = false;

	void Update()
	{
		if(_isPresentTime)
			return;

		_waitTime += Time.deltaTime;
		if(_waitTime >= PRESENT_INTERVAL)
		{
			_isPresentTime = true;
			DebugX.Log("[PresentBoxManager] present time");
		}
	}

	/// <summary>
	/// 100 ~ 1000 coins, in hundreds.
	/// </summary>
	public void OpenPresent()
	{
		_presentCoin = Random.Range(1, 11) * 100;
		_isDouble = false;
		Show_Present();
	}

	public void SetDouble()
	{
		_isDouble = true;
		Show_Present();
	}

	/// <summary>
	/// Collects the present and starts waiting for the next one.
	/// </summary>
	public void ResetPresent()
	{
		GameRecord.Instance.Coin += GetPresentCoin();
		GameRecord.Instance.Save();
		DebugX.Log("[PresentBoxManager] ResetPresent() coin + " + GetPresentCoin());

		_presentCoin = 0;
		_isDouble = false;
		_isPresentTime = false;
		_waitTime = 0f;
	}

	private int GetPresentCoin()
	{
		if(_isDouble)
			return _presentCoin * 2;
		return _presentCoin;
	}

	private void Show_Present()
	{
		label_Coin.text = GetPresentCoin().ToString();
	}
}
