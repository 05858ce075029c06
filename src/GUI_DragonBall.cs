using UnityEngine;

public class GUI_DragonBall : MonoBehaviour {

	public GameObject[] gui_levelGage;

	void OnEnable()
	{
		print(gameObject.name + " OnEnable");
	}

	/// <summary>
	/// set_ItemLevel has no body, so this currently has no effect.
	/// </summary>
	public void inc_ItemLevel()
	{		
		set_ItemLevel ();
   	}	

	void set_ItemLevel()
	{	
	}
	

	void Update () {

	}	

}
