using UnityEngine;

/// <summary>
/// The break prefabs that replace a smashed stage 3 pillar or dog statue.
/// </summary>
public class PrefabLoader : MonoBehaviour
{
	public GameObject stage03_pillar_break;
	public GameObject stage03_dog_break;

	void Awake()
	{
		Global.prefabLoader = this;
	}
}
