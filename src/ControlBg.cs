using UnityEngine;

/// <summary>
/// The level's background. speed is the player's run speed, set by ControlPlayer. Its AudioSource
/// plays the level's music.
/// </summary>
public class ControlBg : MonoBehaviour {
	public static float speed;
	public AudioClip musicBg;

	void Start () {
		playMusic();
	}

	/// <summary>
	/// Plays the background music when music is on, and stops it when it is off.
	/// </summary>
	public void playMusic () {
		if (GameSetting.isMusicOn()) {
			audio.clip = musicBg;
			audio.loop = true;
			audio.Play();
		} else {
			audio.Stop();
		}
	}
}
