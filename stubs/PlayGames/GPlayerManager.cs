// Stand-in for the Google Play games sign-in object: reportBestScore logs the saved best score instead of posting it.
using UnityEngine;

public class GPlayerManager : MonoBehaviour
{
	public void reportBestScore()
	{
		Debug.Log("[GPlay] best score reported: " + PlayerPrefs.GetInt("BestScore"));
	}
}
