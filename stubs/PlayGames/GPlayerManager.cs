// Stand-in for the Google Play games sign-in object: reportBestScore records the saved best score instead of posting it.
using UnityEngine;

public class GPlayerManager : MonoBehaviour
{
	public int lastReportedScore = -1;

	public void reportBestScore()
	{
		lastReportedScore = PlayerPrefs.GetInt("BestScore");
		Debug.Log("[GPlay] best score reported: " + lastReportedScore);
	}
}
