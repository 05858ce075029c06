using UnityEngine;

/// <summary>
/// The channel for the runner's effects (jump, turn, coins, crashes), at the sound volume of the
/// settings.
/// </summary>
public class AudioChannels : MonoBehaviour
{
	private AudioSource _audioSource;
	private float _soundVolume = 1.0f;

	void Awake()
	{
		_audioSource = GetComponent<AudioSource>();
		_soundVolume = GameRecord.Instance.IsSound;
	}

	public void PlayOneShot(AudioClip clip)
	{
		_audioSource.PlayOneShot(clip, _soundVolume);
	}

	/// <summary>
	/// 0.0 ~ 1.0; takes effect on the next PlayOneShot.
	/// </summary>
	public void SetSoundVolume(float volume)
	{
		_soundVolume = volume;
	}
}
