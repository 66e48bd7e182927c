using UnityEngine;

/// <summary>
/// The level's background. speed is the player's run speed, set by ControlPlayer; the background
/// scrolls at tileSpeed of it and wraps every widthBg. Its AudioSource plays the level's music.
/// </summary>
public class ControlBg : MonoBehaviour {
	public static float speed;
	public AudioClip musicBg;
	public float tileSpeed = 0.5f;
	public float widthBg = 19.2f;

	void Start () {
		playMusic();
	}

	void Update () {
		float x = transform.localPosition.x - speed * tileSpeed * Time.deltaTime;
		if (x < -widthBg) {
			x += widthBg;
		}
		transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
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
