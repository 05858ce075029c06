using UnityEngine;
using System.Collections;

/// <summary>
/// Full-screen fade to black and back, drawn by the UISprite on this object: one second out, a
/// moment black, one second in. Callers swap the stage about 1.1 s after FadeOutIn, while black.
/// </summary>
public class FadeController : MonoBehaviour
{
	private UISprite _sprite;

	void Awake()
	{
		_sprite = GetComponent<UISprite>();
		SetAlpha(0f);
	}

	public void FadeOutIn()
	{
		StopCoroutine("Wait_FadeOutIn");
		StartCoroutine("Wait_FadeOutIn");
	}

	IEnumerator Wait_FadeOutIn()
	{
		for(float a = 0f; a < 1f; a += Time.deltaTime)
		{
			SetAlpha(a);
			yield return null;
		}
		SetAlpha(1f);

		yield return new WaitForSeconds(0.2f);

		for(float a = 1f; a > 0f; a -= Time.deltaTime)
		{
			SetAlpha(a);
			yield return null;
		}
		SetAlpha(0f);
	}

	private void SetAlpha(float a)
	{
		_sprite.color = new Color(0f, 0f, 0f, a);
	}
}
