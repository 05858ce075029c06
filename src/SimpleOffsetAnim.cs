using UnityEngine;

public class SimpleOffsetAnim : MonoBehaviour {
	public float animSpeed;
	private Vector2 _texOffset;
	
	// Use this for initialization
	void Start () {
		_texOffset = renderer.material.mainTextureOffset;
		// Overrides any speed set in the Inspector.
		animSpeed = 0.1f;
	}
	
	// Update is called once per frame
	void Update () {
		// At 0.1 per second, one full texture repeat takes ten seconds.
		_texOffset.y += animSpeed * Time.deltaTime;
		renderer.material.mainTextureOffset = _texOffset;
	}
}
