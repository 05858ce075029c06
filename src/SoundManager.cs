using UnityEngine;

/// <summary>
/// 원하는 BGM으로 바꿔주거나 SoundFx를 출력해주는 매니저
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioSource _bgm;
	public AudioSource _soundEffect;
	public AudioClip _menuBGM;
	public AudioClip _gameBGM;
	public AudioClip _feverBGM;
	
	public AudioClip buttonSound;
	public AudioClip coinSound;
	public AudioClip jumpSound;
	public AudioClip crashSound;
	public AudioClip crash2Sound;
	public AudioClip crash3Sound;
	public AudioClip crash4Sound;
	public AudioClip crash5Sound;
	
	public AudioClip dragonCry;
	public AudioClip itemSound;
	public AudioClip warpSound;
	
	public AudioClip newRecordSound;
	public AudioClip hitDogSound;
	public AudioClip hitCatSound;
	public AudioClip readyDogSound;
	public AudioClip readyCatSound;
	public AudioClip dashDragonSound;
	public AudioClip turnSound;

	
	private float bgmVolume;
	private float effectVolume;
	
	private static SoundManager _instance;

    /// <summary>
    /// Survives scene loads, so music continues across scenes; saved volumes are read only when
    /// their PlayerPrefs keys exist, otherwise both default to 1.0.
    /// </summary>
    public void Awake() {
        DontDestroyOnLoad(gameObject);						// 이 오브젝트를 지우지 않게 한다.
		
		bgmVolume = 1.0f;
		effectVolume = 1.0f;
		if(PlayerPrefs.HasKey("IsMusic")) {
			bgmVolume = GameRecord.Instance.IsMusic;
		}
		if(PlayerPrefs.HasKey("IsSound")) {
			effectVolume = GameRecord.Instance.IsSound;
		}
		
		Global.soundManager = this;
    }

    void Start () {
	}
	
    /// <summary>
    /// Lazily finds an existing manager, or creates one; a created one has no AudioSources or clips
    /// assigned.
    /// </summary>
    public static SoundManager Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;

                if (_instance == null) {
                    _instance = new GameObject("Sound Manager", typeof(SoundManager)).GetComponent<SoundManager>();
				}
            }

            return _instance;
        }
    }	
	
	/// <summary>
	/// 배경음악의 볼륨을 조절한다.
	/// </summary>
	/// <param name="volume">볼륨. 0.0 ~ 1.0</param>
	public void SetBGMVolume(float volume) {
		// Applied to the playing track at once; the PlayXBGM methods also reapply it on each track
		// change.
		bgmVolume = volume;
		_bgm.volume = bgmVolume;
	}

	/// <summary>
	/// 음향효과의 볼륨을 조절한다.
	/// </summary>
	/// <param name="volume">
	/// 볼륨. 0.0 ~ 1.0 <see cref="System.Single"/>
	/// </param>
	public void SetEffectVolume(float volume) {
		// Only stored; it takes effect on the next PlayOneShot call.
		effectVolume = volume;
	}	
	
	/// <summary>
	/// 음향효과를 출력한다.
	/// </summary>
	/// <param name="clip">AudioClip</param>
	public void PlayEffect(AudioClip clip) {
		_soundEffect.PlayOneShot(clip, effectVolume);
	}
	
	/// <summary>
	/// 코인 사운드를 기본 피치로 출력한다.
	/// </summary>
	/// <param name="clip">AudioClip</param>
	public void PlayCoinSoundFx(AudioClip clip, float pitch) {
		// The pitch argument is ignored; pitch is always reset to 1.0, which also clears any pitch
		// left on the shared source.
		_soundEffect.pitch = 1.0f;
		_soundEffect.PlayOneShot(clip, effectVolume);
	}	
	
	/// <summary>
	/// BGM을 바꾼다.
	/// </summary>
	/// <param name="clip">AudioClip</param>
	public void PlayBGM(AudioClip clip) {
		// Clips other than the three known tracks are ignored and the current music keeps playing.
		if(_menuBGM == clip) {
			PlayMenuBGM();
		}
		else if(_gameBGM == clip) {
			PlayGameBGM();
		}
		else if(_feverBGM == clip) {
			PlayFeverBGM();
		}
	}
	
	/// <summary>
	/// 메뉴용 BGM으로 바꾼다.
	/// </summary>
	public void PlayMenuBGM() {
		// Stopping before swapping the clip restarts the new track from its beginning.
		_bgm.Stop();
		_bgm.volume = bgmVolume;
		_bgm.clip = _menuBGM;
		_bgm.Play();
	}
	
	/// <summary>
	/// 게임용 BGM으로 바꾼다.
	/// </summary>
	public void PlayGameBGM() {
		_bgm.Stop();
		_bgm.volume = bgmVolume;
		_bgm.clip = _gameBGM;
		_bgm.Play();
	}
	
	/// <summary>
	/// 피버감을 북돋아주는 BGM으로 바꾼다.
	/// </summary>
	public void PlayFeverBGM() {
		_bgm.Stop();
		_bgm.volume = bgmVolume;
		_bgm.clip = _feverBGM;
		_bgm.Play();
	}	
}
