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

	/// <summary>Rebuilds the panel from its widgets; with no renderer there is nothing to rebuild.</summary>
	public void Refresh() { }
}

public class UIRoot : MonoBehaviour
{
	/// <summary>Virtual screen height in UI units (no drawing here, so nothing is scaled by it).</summary>
	public int manualHeight = 720;
}
