/*
 * Persistent singleton that plays looping background music and button taps, and restores the music
 * on/off choice from PlayerPrefs at startup.
 */
using UnityEngine;


[RequireComponent(typeof(AudioSource))]
public class BackGroundAudioLoop:MonoBehaviour{

	private AudioSource bgAudio;
	private AudioSource buttonTapAudio;

	public AudioClip bgClip;
	public AudioClip buttonTapClip;


	private static BackGroundAudioLoop instance = null;
	public static BackGroundAudioLoop Instance {
		get {
			return instance;
		}
	}

	void Awake(){

		if (instance != null && instance != this) {
			Destroy (this.gameObject);
			return;
		} else {
			instance = this;
		}

		DontDestroyOnLoad (this.gameObject);
		// Needs at least two AudioSource components: the first carries the music and the second
		// the tap clip; with fewer, the indexing here throws.
		AudioSource[] audios = transform.GetComponents <AudioSource> ();
		bgAudio = audios [0];
		buttonTapAudio = audios [1];
		bgAudio.clip = bgClip;
		buttonTapAudio.clip = buttonTapClip;

		loadMusicState ();
	}

	void loadMusicState(){
		// Stored as the text true or false; a missing key counts as on.
		string s = PlayerPrefs.GetString ("MusicEnable", "true");
		if (s == "true") {
			PlayBGSound ();
		} else {
			PauseBGSound ();

		}

	}
	public void PlayBGSound(){
		Constants.musicEnable = true;
		PlayerPrefs.SetString ("MusicEnable", "true");
		bgAudio.Play ();
	}
	public void PauseBGSound(){
		Constants.musicEnable = false;
		PlayerPrefs.SetString ("MusicEnable", "false");
		bgAudio.Pause ();
	}

	public void PlayButtonTapSound(){

		// Taps share the music flag, so muting the music also silences them.
		if (Constants.musicEnable) {
			buttonTapAudio.Play ();
		}
	}
		
}
