/*
 * Runs the map-selection screen and keeps the daily quest state that drives it, all stored in
 * PlayerPrefs under a day counter, a quest type and a quest level per map (1 to 5), and a reset
 * flag. On Start, setQuest rolls quest types for the current day unless they were already rolled,
 * and turnMap shows each map that has a quest along with its marker. A map button sets indexMap,
 * and setMap copies the map and level into CreateMapDuoiDat's static fields, fills the popup, and
 * previews the rewards. The static checkquaDay pays those same rewards after a quest, raises that
 * map's level and, when the boss quest is done, moves to the next day through setDay.
 */
using UnityEngine;

public class SelectMap : MonoBehaviour {
	public const string DAY_GAME = "DAY_GAME";
	public const string TYPE_QUEST = "TYPE_QUEST";
	public const string LEVEL_QUEST = "LEVEL_QUEST";
	public const string LEVEL_MAP = "LEVEL_MAP";
	public GameObject map1,map2,map3,map4,map5;
	public GameObject popUp;
	private GameObject[] map;
	public tk2dSprite bgMap;
	public tk2dTextMesh txtMap, txtInfo,txtDay,txtLevel;
	public tk2dUIItem btnAttack,btnClose;
	public tk2dTextMesh txtGem,txtCoin;
	public GameObject setPopUp;
	public AudioClip musicBg;
	public Language defaultLanguage = Language.Vietnamese;
	int curFlashForm=0;

	/// <summary>
	/// Holds the map chosen by the last map button (1 to 5), and 0 until one is pressed.
	/// </summary>
	int indexMap=0;
	int numbQuest = 5;
	int numMap = 5;
	public GameObject group1, group2;

	/// <summary>
	/// Awake runs before Start, so the language file is loaded before any text mesh Key is
	/// assigned.
	/// </summary>
	private void Awake(){
		LanguageManager.LoadLanguageFile(defaultLanguage);
	}
	
	AndroidJavaClass jc;
	AndroidJavaObject jo;
	
	/// <summary>
	/// The Android Java objects are created only on Android, and btnMoreGame relies on the same
	/// platform check before it uses jo.
	/// </summary>
	void Start () { 
		if (Application.platform == RuntimePlatform.Android) {
			jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			if (GameSetting.showAd) {
				jo.Call ("displayInterstitial");
				GameSetting.showAd=false;
			}
			jo.Call("showRate");
			// Ga
			jo.Call("sendScreenGA");
			// The second interstitial waits until day 3 or later. Both flags are cleared once
			// shown.
			if(GameSetting.showAd2 && getDay() >=3){
				jo.Call ("displayInterstitial2");
				GameSetting.showAd2=false;
			}
		}
		audio.clip=musicBg;
		if(GameSetting.isMusicOn()){
			audio.Play();
		}
		// The map array has to be filled before setQuest, because turnMap indexes it as map[i-1].
		map = new GameObject[5];
		map [0] = map1;
		map [1] = map2;
		map [2] = map3;
		map [3] = map4;
		map [4] = map5;
		txtGem.text = "" + GameSetting.getGem ();
		txtCoin.text = "" + GameSetting.getGold ();
		setQuest ();
		txtDay.text = "" + getDay ();
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Slides both popup groups to z -5 over 0.2 seconds. btnCloseTouch puts them back at their
	/// resting positions.
	/// </summary>
	private void movePopUp() {
		iTween.MoveTo (group1, iTween.Hash ("position", new Vector3 (0, 0, -5),
				   "time", 0.2f,
				   "easetype", iTween.EaseType.linear));
		iTween.MoveTo (group2, iTween.Hash ("position", new Vector3 (0, 0, -5),
				   "time", 0.2f,
				   "easetype", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Only indexMap values 1 to 5 change the background and name. Any other value keeps the
	/// previous sprite and key.
	/// </summary>
	private void setMap() {
		if (indexMap == 1) {
			bgMap.SetSprite(23);
			txtMap.Key=("company");
		} else if (indexMap == 2) {
			bgMap.SetSprite(14);
			txtMap.Key=("street");
		} else if (indexMap == 3) {
			bgMap.SetSprite(22);
			txtMap.Key=("jungle");
		} else if (indexMap == 4) {
			bgMap.SetSprite(47);
			txtMap.Key=("underground");
		} else if (indexMap == 5) {
			bgMap.SetSprite(48);
			txtMap.Key=("space");
		}
		// The type picks the game mode, and the level scales the goal. Both are read from
		// PlayerPrefs for the chosen map.
		int t = getTypeQuest(indexMap);
		int l = getLevelQuest(indexMap);
		CreateMapDuoiDat.lvMap = l;
		CreateMapDuoiDat.indexMap1 = indexMap;
		// The Key is set again on each call, and the level number is appended to the text present
		// after that.
		txtLevel.Key = ("level");
		txtLevel.text = txtLevel.text + " "+l;
		switch (t) {
		case 1:
			CreateMapDuoiDat.modelGame = CreateMapDuoiDat.MODEL_GAME.END_GAME;
			txtInfo.Key = ("kill_boss");
			break;
		case 2:
			CreateMapDuoiDat.modelGame = CreateMapDuoiDat.MODEL_GAME.COUNT_KILL;
			txtInfo.Key = ("count_kill");
			// The translated text is used as a format template for the goal count. At level 3,
			// type 2 gives 26 kills, type 3 gives 45, type 4 gives 130 and type 5 gives 8.
			string lv1 = string.Format (txtInfo.text + "",  20 +(2 *l));
			txtInfo.text = lv1;
			break;
		case 3:
			CreateMapDuoiDat.modelGame = CreateMapDuoiDat.MODEL_GAME.COUNT_TIME;
			txtInfo.Key = ("count_time");
			lv1 = string.Format (txtInfo.text + "", 30 + (5 * l));
			txtInfo.text = lv1;
			break;
		case 4:
			CreateMapDuoiDat.modelGame = CreateMapDuoiDat.MODEL_GAME.COUNT_RANGE;
			txtInfo.Key = ("count_range");
			lv1 = string.Format (txtInfo.text + "", 100 + (10 * l));
			txtInfo.text = lv1;
			break;
		case 5:
			CreateMapDuoiDat.modelGame = CreateMapDuoiDat.MODEL_GAME.COUNT_ITEM;
			txtInfo.Key = ("count_item");
			lv1 = string.Format (txtInfo.text + "", 5 + l);
			txtInfo.text = lv1;
			break;
		default:
			break;
		}
		// Shows the gold that checkquaDay will add, for example 130 at level 3. A non-boss quest
		// at level 3 shows 5 + (int)1.5 = 6 gems.
		tmGold.text = "" +  (100 + (10 * getLevelQuest(CreateMapDuoiDat.indexMap1)));
		int day =getDay();
		// The same gems that checkquaDay pays. On days 1 to 5 the boss quest is on the map whose
		// number equals the day, later it is the quest of type 1.
		if(day <= 5 ? CreateMapDuoiDat.indexMap1 == day : t == 1){
			tmGem.text = "5";
		}else{
			tmGem.text = ""+ (5 + (int)(getLevelQuest(CreateMapDuoiDat.indexMap1)*0.5f));
		}
		popUp.gameObject.SetActive(true);
	}

	/// <summary>
	/// isNextScene keeps repeated taps from loading the scene more than once. Loading.indexNext is
	/// set to 2 before LoadingScene loads.
	/// </summary>
	private void btnAttackTouch() {
		SoundManager.Instance.btnClickTouch();

		if(!isNextScene){
			isNextScene = true;
			Loading.indexNext = 2;
			Application.LoadLevel("LoadingScene");
		}
		// Tutorial step 6 ends here with -1, a negative value, which lets setQuest roll quests on
		// the next visit.
		if (Tutorial.getTutorial() == 6) {
			Tutorial.setTutorial(-1);
		}
	}

	/// <summary>
	/// The Down and Up handlers move the button by the same 0.05 in opposite directions, so they
	/// must stay paired or the button drifts.
	/// </summary>
	private void btnAttackTouchDown(){
		btnAttack.transform.localPosition = new Vector3(btnAttack.transform.localPosition.x,btnAttack.transform.localPosition.y+0.05f,-0.1f);
	}

	private void btnAttackTouchUp(){
		btnAttack.transform.localPosition = new Vector3(btnAttack.transform.localPosition.x,btnAttack.transform.localPosition.y-0.05f,-0.1f);
	}

	/// <summary>
	/// The popup cannot be closed during tutorial step 6, which leaves only the attack button.
	/// </summary>
	private void btnCloseTouch() {
		SoundManager.Instance.btnClickTouch();
		if(Tutorial.getTutorial() == 6) {
			return;
		}
		popUp.gameObject.SetActive(false);
		group1.transform.localPosition=new Vector3(0,4,0);
		group2.transform.localPosition=new Vector3(0,-1.75f,0);
	}
	
	private void btnCloseTouchDown(){
		btnClose.transform.localPosition = new Vector3(btnClose.transform.localPosition.x,btnClose.transform.localPosition.y+0.02f,-0.1f);
	}
	
	private void btnCloseTouchUp(){
		btnClose.transform.localPosition = new Vector3(btnClose.transform.localPosition.x,btnClose.transform.localPosition.y-0.02f,-0.1f);
	}

	/// <summary>
	/// Only map 1 moves the tutorial from step 5 to step 6.
	/// </summary>
	private void btnMap1() {
		SoundManager.Instance.btnClickTouch();
		indexMap = 1;
		setMap ();
		movePopUp();
		if(Tutorial.getTutorial() ==5) {
			Tutorial.setTutorial(6);
			tut.setTut();
		}
	}

	private void btnMap2() {
		SoundManager.Instance.btnClickTouch();
		indexMap = 2;
		setMap ();
		movePopUp ();
	}

	private void btnMap3() {
		SoundManager.Instance.btnClickTouch();
		indexMap = 3;
		setMap ();
		movePopUp();
	}

	private void btnMap4() {
		SoundManager.Instance.btnClickTouch();
		indexMap = 4;
		setMap ();
		movePopUp();
	}

	private void btnMap5() {
		SoundManager.Instance.btnClickTouch();
		indexMap = 5;
		setMap ();
		movePopUp();
	}

	/// <summary>
	/// For each map with a non-zero type, it activates that map and creates a "muiten" prefab
	/// suffixed with the type, at a fixed local position for that map.
	/// </summary>
	private void turnMap() {
		for(int i =1; i<= numMap; i++) {
			if (getTypeQuest (i) > 0) {
				map[i-1].SetActive (true);
				GameObject obj = Instantiate (Resources.Load ("muiten" + getTypeQuest (i),typeof(GameObject))) as GameObject;
				obj.transform.parent=transform;
				if(i==1) {
					obj.transform.localPosition=new Vector3 (1.0f, 2.8f, -2.0f);
				} else if(i==2) {
					obj.transform.localPosition=new Vector3 (4.1f, 2.5f, -2.0f);
				} else if(i==3) {
					obj.transform.localPosition=new Vector3 (4.3f, 3.5f, -2.0f);
				} else if(i==4) {
					obj.transform.localPosition=new Vector3 (6.1f, 3.5f, -2.0f);
				} else if(i==5) {
					obj.transform.localPosition=new Vector3 (2.1f, 3.5f, -2.0f);
				}
			}
		}
	}

	/// <summary>
	/// Quests are not rolled while the tutorial step is 0 or more.
	/// </summary>
	private void setQuest () {
		Debug.Log (Tutorial.getTutorial());
		if (Tutorial.getTutorial() >= 0) {
			return;
		}
		// A flag of 1 means today's quests were already rolled, so only the markers are redrawn.
		// Day 1 skips this check and always rerolls.
		if(getDay() != 1 && checkResetQuest()==1) {
			turnMap();
			return;
		}
		// Random.Range with int bounds excludes the upper bound, so quest types fall in 2 to 5. On
		// day d from 1 to 5, map d gets the boss type 1 and is set last, so it stays type 1 even
		// when x or y drew it.
		int d = getDay();
		if (d == 1) {
			setTypeQuest (1, 1);
		}else if (d == 2) {
			setTypeQuest (1, Random.Range (2, numbQuest + 1));
			setTypeQuest (2, 1);
		} else if (d == 3) {
			int x = Random.Range(1, 3);
			setTypeQuest (x, Random.Range (2, numbQuest + 1));
			setTypeQuest (3, 1);
		} else if (d == 4) {
			int x = Random.Range(1, 4);
			int y = 0;
			do {
				y = Random.Range(1, 4);
			} while(x == y);
			setTypeQuest (x, Random.Range (2, numbQuest + 1));
			setTypeQuest (y, Random.Range (2, numbQuest + 1));
			setTypeQuest (4, 1);
		} else if (d == 5) {
			int x = Random.Range(1, numMap + 1);
			int y = 0;
			do {
				y = Random.Range(1, numMap + 1);
			} while(x == y);
			setTypeQuest (x, Random.Range (2, numbQuest + 1));
			setTypeQuest (y, Random.Range (2, numbQuest + 1));
			setTypeQuest(5, 1);
		} else {
			int d1 = Random.Range(0,3);
			if(d1 == 0 || d1 == 1) {
				int x = Random.Range(1, numMap + 1);
				int y = 0;
				do {
					y = Random.Range(1, numMap + 1);
				} while(x == y);
				int z = 0;
				do {
					z = Random.Range(1, numMap + 1);
				} while (z == y || z == x);
				setTypeQuest (x, 1);
				setTypeQuest (y, Random.Range (2, numbQuest + 1));
				setTypeQuest (z, Random.Range (2, numbQuest + 1));
				if(d1 == 1) {
					int w = 0;
					do {
						w = Random.Range(1, numMap + 1);
					} while(w == y || w == x || w == z);
					setTypeQuest(w, Random.Range (2, numbQuest + 1));
					map[w-1].SetActive(true);
				}
			} else {
				int x = Random.Range(1, numMap + 1);
				setTypeQuest(x,1);
				for(int i =1;i<= numMap; i++) {
					if(i != x) {
						setTypeQuest(i, Random.Range(2, numbQuest+1));
					}
				}
			}
		}
		// Setting the flag makes later visits on the same day redraw the markers instead of
		// rerolling.
		turnMap ();
		setResetQuest(1);
	}

	/// <summary>
	/// Pays the quest reward for the map in CreateMapDuoiDat.indexMap1. Day 0 grants the starting
	/// bonus and moves to day 1. Otherwise gold is 100 + 10 × level. A boss quest gives 5 gems and
	/// starts the next day, and any other quest gives 5 + half the level in gems and rerolls that
	/// map's type to 2 to 5.
	/// </summary>
	public static void checkquaDay() {
		int day = getDay ();
		if (day == 0) {
			GameSetting.setGold (GameSetting.getGold () + 60000);
			GameSetting.setGem (GameSetting.getGem () + 80);
			setDay();
		} else if (day <= 5) {
			GameSetting.setGold (GameSetting.getGold () + 100 + (10 *  getLevelQuest (CreateMapDuoiDat.indexMap1)));
			if(CreateMapDuoiDat.indexMap1 == day) {
				GameSetting.setGem (GameSetting.getGem () + 5);
				setDay();
			} else {
				GameSetting.setGem (GameSetting.getGem () + 5 + (int)(getLevelQuest (CreateMapDuoiDat.indexMap1)*0.5f));
				setTypeQuest (CreateMapDuoiDat.indexMap1, Random.Range (2, 6));
			}
		} else {
			GameSetting.setGold (GameSetting.getGold () + 100 + (10 *  getLevelQuest (CreateMapDuoiDat.indexMap1)));
			int type = getTypeQuest (CreateMapDuoiDat.indexMap1);
			if(type ==1) {
				GameSetting.setGem (GameSetting.getGem () + 5);
				setDay();
			} else {
				GameSetting.setGem (GameSetting.getGem () + 5 + (int)(getLevelQuest (CreateMapDuoiDat.indexMap1)*0.5f));
				setTypeQuest (CreateMapDuoiDat.indexMap1, Random.Range (2, 6));
			}
		}
		// The level goes up after the reward, so the reward uses the level that was just played.
		setLevelQuest (CreateMapDuoiDat.indexMap1);
	}

	private void GotoAchievement() {
		SoundManager.Instance.btnClickTouch();
		Application.LoadLevel ("AchieScene");
	}
	
	/// <summary>
	/// Clears every map's type and the reset flag, so the next setQuest rolls a new set for day +
	/// 1.
	/// </summary>
	public static void setDay() {
		int day = getDay ();
		for(int i = 1;i <=5;i++) {
			setTypeQuest(i,0);
		}
		setResetQuest(0);
		PlayerPrefs.SetInt (DAY_GAME, day + 1);
		PlayerPrefs.Save ();
	}

	public static void setDay(int day) {
		PlayerPrefs.SetInt (DAY_GAME, day);
		PlayerPrefs.Save ();
	}
	
	public static int getDay() {
		return PlayerPrefs.GetInt (DAY_GAME, 0);
	}

	/// <summary>
	/// Keys are the prefix plus the map number, for example TYPE_QUEST3. A missing type reads as 0,
	/// which means no quest.
	/// </summary>
	public static void setTypeQuest(int map, int type) {
		PlayerPrefs.SetInt (TYPE_QUEST + map, type);
		PlayerPrefs.Save ();
	}
	
	public static int getTypeQuest(int map) {
		return PlayerPrefs.GetInt (TYPE_QUEST + map, 0);
	}

	public static void setLevelQuest(int map) {
		int lev = getLevelQuest (map);
		PlayerPrefs.SetInt (LEVEL_QUEST + map, lev + 1);
		PlayerPrefs.Save ();
	}

	public static void setLevelQuest(int map, int level) {
		PlayerPrefs.SetInt (LEVEL_QUEST + map, level);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// A map that was never played reads as level 1.
	/// </summary>
	public static int getLevelQuest(int map) {
		return PlayerPrefs.GetInt (LEVEL_QUEST + map, 1);
	}

	public static void setResetQuest(int isReset) {
		PlayerPrefs.SetInt ("RESET_QUEST", isReset);
		PlayerPrefs.Save ();
	}

	public static int checkResetQuest() {
		return PlayerPrefs.GetInt ("RESET_QUEST", 0);
	}

	private void btnSettingTouch() {
		SoundManager.Instance.btnClickTouch();
		setPopUp.GetComponent<SettingPopup> ().setUpMove ();
	}

	bool isNextScene;
	
	private void btnShopTouch() {
		SoundManager.Instance.btnClickTouch();
		Application.LoadLevel("shopScene");
		if (Tutorial.getTutorial() == 0) {
			Tutorial.setTutorial(1);
		}
	}

	public tk2dTextMesh tmGold, tmGem;

	public Tutorial tut;
	
	private void btnMoreGame() {
		if (Application.platform == RuntimePlatform.Android) {
			jo.Call ("MoreGame");
		}
	}

}
