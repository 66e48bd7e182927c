/*
 * Drives the settings popup, which flips the music and sound settings in GameSetting and updates
 * each toggle's sprite and On/Off label. Start picks the sprite ids, with one pair for the
 * select-map screen and another elsewhere, before checkMusic draws the current state. setUpMove
 * activates the popup and slides its two groups in, and btnBackTouch hides it and moves the groups
 * back out. Turning music on or off also asks the background controller for the current map to
 * play its music.
 */
using UnityEngine;

public class SettingPopup : MonoBehaviour {
	public tk2dSprite toggleMusic, toggleSound;
	public bool isSelectMap = false;
	int idOn, idOff;
	public ControlBg controlBgMap1;
	public ControlBgMap2 controlBgMap2;
	public GameObject group1,group2;
	// Use this for initialization
	void Start () {
		// checkMusic and the toggle handlers use these ids, so calling them before Start would set
		// sprite id 0.
		if (isSelectMap) {
			idOn = 42;
			idOff = 41;
		} else {
			idOn = 14;
			idOff = 33;
		}
		checkMusic ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void setUpMove() {
		gameObject.SetActive(true);
		iTween.MoveTo (group1, iTween.Hash ("position", new Vector3 (4, 2.9f,-6),
		                                                 "time", 0.2f,
		                                                 "easetype", iTween.EaseType.linear));
		iTween.MoveTo (group2, iTween.Hash ("position", new Vector3 (4, 1.9f,-6),
		                                                                          "time", 0.2f,
		                                                                          "easetype", iTween.EaseType.linear));
	}

	private void btnBackTouch() {
		SoundManager.Instance.btnClickTouch();
		gameObject.SetActive(false);
		// The popup is hidden first, so scenes without groups assigned still close it.
		if(group1 == null || group2 == null)
			return;
		group1.transform.localPosition = new Vector3(-2,2.9f,-5);
		group2.transform.localPosition = new Vector3(10,1.9f,-5);
	}
	
	public void checkMusic() {
		if (GameSetting.isMusicOn ()) {
			toggleMusic.SetSprite(idOn);
			toggleMusic.transform.GetChild(0).GetComponent<tk2dTextMesh>().Key = "On";
		} else {
			toggleMusic.SetSprite(idOff);
			toggleMusic.transform.GetChild(0).GetComponent<tk2dTextMesh>().Key = "Off";
		}
		if (GameSetting.isSoundOn ()) {
			toggleSound.SetSprite(idOn);
			toggleSound.transform.GetChild(0).GetComponent<tk2dTextMesh>().Key = "On";
		} else {
			toggleSound.SetSprite(idOff);
			toggleSound.transform.GetChild(0).GetComponent<tk2dTextMesh>().Key = "Off";
		}
	}

	private void btnMusicTouch() {
		SoundManager.Instance.btnClickTouch();
		if(GameSetting.isMusicOn()){
			GameSetting.setMusic(false);
			toggleMusic.SetSprite(idOff);
			toggleMusic.transform.GetChild(0).GetComponent<tk2dTextMesh>().Key = "Off";
		}else{
			GameSetting.setMusic(true);
			toggleMusic.SetSprite(idOn);
			toggleMusic.transform.GetChild(0).GetComponent<tk2dTextMesh>().Key = "On";
		}
		// An indexMap1 of 0 or 1 goes to the first map's background controller, and 2 goes to the
		// second. Other values notify neither, and a missing controller is skipped.
		Debug.Log (CreateMapDuoiDat.indexMap1);
		if (CreateMapDuoiDat.indexMap1 == 1 || CreateMapDuoiDat.indexMap1 == 0) {
			if (controlBgMap1 != null) {
				Debug.Log ("vao day khong");
				controlBgMap1.playMusic();
			}
		} else if (CreateMapDuoiDat.indexMap1 == 2) {
			if (controlBgMap2 != null) {
				controlBgMap2.playMusic();
			}
		}
	}

	private void btnSoundTouch() {
		SoundManager.Instance.btnClickTouch();
		if(GameSetting.isSoundOn()){
			GameSetting.setSound(false);		
			toggleSound.SetSprite(idOff);
			toggleSound.transform.GetChild(0).GetComponent<tk2dTextMesh>().Key = "Off";
		}else{
			GameSetting.setSound(true);		
			toggleSound.SetSprite(idOn);
			toggleSound.transform.GetChild(0).GetComponent<tk2dTextMesh>().Key = "On";
		}
	}
}
