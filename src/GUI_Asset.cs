/*
 * Empty component whose start and enable hooks do nothing.
 */
using UnityEngine;

public class GUI_Asset : MonoBehaviour {
	
	#region REGION_Unity
	
	void Start () {
		
	}
	void OnEnable () {
		
	}
	
	#endregion
	
}
