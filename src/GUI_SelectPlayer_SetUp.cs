using UnityEngine;

/// <summary>
/// Holds the per-character objects of the selection screen. The three arrays are indexed by the
/// same character index and should have the same length.
/// </summary>
public class GUI_SelectPlayer_SetUp : MonoBehaviour {
	public GameObject[] _array_player;
	public GameObject[] _array_playerDesc;
	public GameObject[] _array_startButton;
	public GUI_Asset_SetUp _gui_assetSetUp;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable() {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
