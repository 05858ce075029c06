// Stand-in for NGUI widgets: labels, sprites, textures, panels and the UI root, holding what the game sets on them (no drawing).
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = Color.white;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
	/// <summary>Static widgets are not re-read by the panel until it is refreshed.</summary>
	public bool widgetsAreStatic;
	public int refreshCount;

	/// <summary>Rebuilds the panel from its widgets; with no renderer the rebuild is only counted.</summary>
	public void Refresh() { refreshCount++; }
}

public class UIRoot : MonoBehaviour
{
	/// <summary>Virtual screen height in UI units: the root scales its children so this height fills the screen.</summary>
	public int manualHeight = 720;

	void Update()
	{
		float s = 2f / manualHeight;
		transform.localScale = new Vector3(s, s, s);
	}
}
