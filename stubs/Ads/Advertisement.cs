// Stand-in for the rewarded-ad service: an ad is always ready and plays to its end at once.
using System;

public static class Advertisement
{
	public static bool IsReady() { return true; }

	/// <summary>Calls finished(true): the ad was watched to the end.</summary>
	public static void Show(Action<bool> finished)
	{
		if (finished != null) finished(true);
	}
}
