using UnityEngine;

public class GUI_DragonBall : MonoBehaviour {

	public GameObject[] gui_levelGage;

	void OnEnable()
	{
		print(gameObject.name + " OnEnable");
		set_ItemLevel();
	}

	/// <summary>
	/// Redraws the gauges for the dragon item's level.
	/// </summary>
	public void inc_ItemLevel()
	{		
		set_ItemLevel ();
   	}	

	void set_ItemLevel()
	{	
		// The dragon item is equip slot 3: gauges 0..level-1 are shown, the rest hidden.
		int level = GameRecord.Instance.equipItems[3];
		for(int i = 0; i < gui_levelGage.Length; i++)
			NGUITools.SetActive(gui_levelGage[i], i < level);
	}
	

	void Update () {

	}	

}
