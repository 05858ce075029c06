using UnityEngine;

/// <summary>
/// The web view holder; registers itself as Global.webViewController.
/// </summary>
public class WebViewScript : MonoBehaviour
{
	void Awake()
	{
		Global.webViewController = this;
	}
}
