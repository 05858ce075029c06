using UnityEngine;

public class GUI_Height_Controller : MonoBehaviour {

	void Start () {
		UIRoot root = GetComponent<UIRoot>();
		float width = Screen.width;
		float height = Screen.height;
		float ratio = height / width;
		// Picks the NGUI root's fixed height once at Start. Screens taller than 1.5 times their
		// width get 960 and the rest get 800; for example, 480x800 gives a ratio of 1.67 and so
		// 960.
		if(ratio <= 1.5f) {
			root.manualHeight = 800;
		}
		else if(ratio > 1.5f) {
			root.manualHeight = 960;
		}
		
		if(width == 480 && height == 800) {
			root.manualHeight = 960;
		}
		else if(width == 800 && height == 1280) {
			root.manualHeight = 960;
		}
		else if(width == 720 && height == 1280) {
			root.manualHeight = 960;
		}


	}
}
