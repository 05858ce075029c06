using UnityEngine;

/// <summary>
/// Rewarded ads. Ad type 1 is the continue popup's: a watched ad continues the run, a skipped one
/// lets the countdown go on. Ad type 0 is the present box's, which doubles the present itself.
/// </summary>
public class UnityAdsHelper : MonoBehaviour
{
	private int _adType = 0;

	/// <summary>
	/// Ads can be switched off in the cheat panel.
	/// </summary>
	public bool IsReadyRewardedAd()
	{
		return GameRecord.Instance.Cheat_ShowAd == 1 && Advertisement.IsReady();
	}

	public void SetAdType(int adType)
	{
		_adType = adType;
	}

	public void ShowRewardedAd()
	{
		DebugX.Log("[UnityAdsHelper] ShowRewardedAd() type = " + _adType);

		if(IsReadyRewardedAd())
			Advertisement.Show(onAdFinished);
		else
			onAdFinished(false);
	}

	private void onAdFinished(bool isFinished)
	{
		DebugX.Log("[UnityAdsHelper] onAdFinished() " + isFinished);

		if(_adType == 1)
		{
			if(isFinished)
			{
				// The continue popup is closed here, as its candy button does before continuing.
				Global.nguiController.Pop();
				Global.gameController.GameContinue();
			}
			else
			{
				Global.gameController._isStopContinueCount = false;
			}
		}
	}
}
