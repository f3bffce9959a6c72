using UnityEngine;

/// <summary>
/// Plays the background music and the sound effects. The switches are static, so SettingUI can
/// flip them; no effect plays while soundOff, and the music is muted while musiceOff.
/// </summary>
public class AudionManger : MonoBehaviour {
	public static AudionManger inter;
	public static bool musiceOff = false;
	public static bool soundOff = false;
	public AudioClip music;
	AudioSource musicSource;
	AudioSource soundSource;

	void Awake () {
		inter = this;
		musicSource = gameObject.AddComponent<AudioSource>();
		soundSource = gameObject.AddComponent<AudioSource>();
	}

	void Start () {
		musicSource.clip = music;
		musicSource.loop = true;
		musicSource.mute = musiceOff;
		musicSource.Play();
	}

	void Update () {
		musicSource.mute = musiceOff;
	}

	public void Play(string name){
		Play(name,false,false);
	}

	/// <summary>
	/// Loads the effect by name from Resources. A one-shot effect plays over what is playing.
	/// </summary>
	public void Play(string name,bool loop,bool oneShot){
		if(soundOff) return;
		AudioClip clip = Resources.Load(name) as AudioClip;
		if(oneShot){
			soundSource.PlayOneShot(clip);
			return;
		}
		soundSource.clip = clip;
		soundSource.loop = loop;
		soundSource.Play();
	}
}
