/*
 * Runs the title screen. It plays music when enabled, clears ControlCreate's three item ids and
 * reads the saved day. Update blinks txtText every half second. Play chooses the loading target by
 * day and resets the map indices before loading LoadingScene.
 */
using UnityEngine;

public class StarGame : MonoBehaviour {
	private bool isChuaBat = false;
	private bool isNhapNhay = false;
	public GameObject btnPlay;
	public GameObject txtText;
	public SkeletonAnimation logo;
	public AudioClip musicBg;
	private int day;
	public Language defaultLanguage;
	private float countTime = 0;
	private string strEmpty = "<none>";
	// Use this for initialization
	void Start () {
		tk2dUIManager.Instance.UseMultiTouch = true;
		audio.clip = musicBg;
		if(GameSetting.isMusicOn()){
			audio.Play();
		}
		ControlCreate.idItem1 = ControlCreate.idItem2 = ControlCreate.idItem3 = 0;
		day = SelectMap.getDay();
		MySettings mySetting = new MySettings ();
		mySetting.Start ();
		// A tutorial stuck past step 0 is set to -1, which Tutorial and DaylyReward treat as
		// finished.
		if(Tutorial.getTutorial() > 0){
			Tutorial.setTutorial (-1);
		}
	}
	
	void Awake(){
		LanguageManager.LoadLanguageFile(defaultLanguage);
	}
	
	// Update is called once per frame
	void Update () {
		countTime += Time.deltaTime;
		if(countTime >= 0.5f){
			// Shows or hides the text and then flips the flag, so each state lasts 0.5 s.
			txtText.SetActive(isNhapNhay);
			countTime = 0f;
			isNhapNhay = !isNhapNhay;
		}
	}
	
	private void clickBtnPlay(){
		SoundManager.Instance.btnClickTouch();
		// Day 0 sends loading to index 2, and any other day sends it to index 5.
		if(day == 0){
			Loading.indexNext = 2;
		}else{
			Loading.indexNext = 5;
		}
		CreateMapDuoiDat.indexMap1 = 0;
		CreateMapDuoiDat.lvMap = 1;
		Application.LoadLevel("LoadingScene");
	}
}
