/*
 * Static PlayerPrefs accessors for the music and sound toggles and the gem and gold counts, each
 * keyed by one of the string constants below. Each setter writes its key and then calls
 * PlayerPrefs.Save, so the value is stored at once. The slot and ad fields are plain static state
 * shared across instances and are not stored by this class.
 */
using UnityEngine;

public class GameSetting : MonoBehaviour {
	public const string	SOUND_MANAGER		= "SOUND_MANAGER";
	public const string	MUSIC_MANAGER		= "MUSIC_MANAGER";
	public const string GEM_MANAGER		= "GEM_MANAGER";
	public const string GOLD_MANAGER		= "GOLD_MANAGER";

	public static int idSlot1 = 0;
	public static int idSlot2;
	public static int idSlot3;
	public static bool showAd;
	public static bool showAd2;
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public static bool isMusicOn() {
		// A missing key defaults to 1, so music counts as on until setMusic(false) is called; any
		// stored value other than 1 reads as off.
		return PlayerPrefs.GetInt (MUSIC_MANAGER, 1) == 1;
	}
	
	public static void setMusic(bool isMusicOn) {
		if (isMusicOn) {
			PlayerPrefs.SetInt(MUSIC_MANAGER, 1);
		} else {
			PlayerPrefs.SetInt(MUSIC_MANAGER, 0);
		}
		PlayerPrefs.Save();
	}
	
	public static bool isSoundOn() {
		return PlayerPrefs.GetInt (SOUND_MANAGER, 1) == 1;
	}
	
	public static void setSound(bool isSoundOn) {
		if (isSoundOn) {
			PlayerPrefs.SetInt(SOUND_MANAGER, 1);
		} else {
			PlayerPrefs.SetInt(SOUND_MANAGER, 0);
		}
		PlayerPrefs.Save();
	}

	public static 	int getGem() {
		return PlayerPrefs.GetInt (GEM_MANAGER,0);
	}

	public static void setGem(int newGem) {
		PlayerPrefs.SetInt (GEM_MANAGER,newGem);
		PlayerPrefs.Save ();
	}

	public static 	int getGold() {
		return PlayerPrefs.GetInt (GOLD_MANAGER,0);
	}
	
	public static void setGold(int newGold) {
		PlayerPrefs.SetInt (GOLD_MANAGER,newGold);
		PlayerPrefs.Save ();
	}
}
