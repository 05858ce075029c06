// Stand-in for the camera-shake utility: Shake() jolts the main camera's position for half a second, fading out.
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
	public class CameraShake : MonoBehaviour
	{
		float duration = 0.5f;
		float magnitude = 0.3f;

		float mLeft;
		Vector3 mOffset;
		Vector3 mShaken;

		public static void Shake()
		{
			Camera cam = Camera.main;
			if (cam == null) return;
			CameraShake shake = cam.GetComponent<CameraShake>();
			if (shake == null) shake = cam.gameObject.AddComponent<CameraShake>();
			shake.mLeft = shake.duration;
		}

		// Runs after the camera scripts have placed the camera; the last offset is taken off
		// first unless something has moved the camera since.
		void LateUpdate()
		{
			if (mLeft <= 0f && mOffset == Vector3.zero) return;
			Vector3 basePos = transform.position == mShaken ? transform.position - mOffset : transform.position;
			mLeft -= Time.deltaTime;
			float m = mLeft > 0f ? magnitude * mLeft / duration : 0f;
			mOffset = new Vector3(Random.Range(-m, m), Random.Range(-m, m), Random.Range(-m, m));
			transform.position = mShaken = basePos + mOffset;
		}
	}
}
