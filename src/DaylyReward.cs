using UnityEngine;
using System;

/// <summary>
/// Daily login reward. Its streak grows by one for each consecutive day.
/// </summary>
public class DaylyReward : MonoBehaviour {
	public const string DAY_REWARD = "DAY_REWARD";
	
	public GameObject DayReward;
	public tk2dTextMesh tmGold;
	private int curGift;
	// Use this for initialization
	void Start () {
		checkRe();
	}
	
	public void checkRe(){
		if(Tutorial.getTutorial() >=0){
			gameObject.SetActive(false);
			return;
		}
		// Days are compared by UTC day of year; a day of last year counts the days to the year's
		// end. A gap of one day extends the streak, a longer gap resets it to 0, and the same day
		// shows nothing.
		int prevDay = getDayReward();
		int currDay = DateTime.UtcNow.DayOfYear;
		int xday = currDay - prevDay;
		if(xday < 0){
			xday += DateTime.IsLeapYear(DateTime.UtcNow.Year - 1) ? 366 : 365;
		}
		Debug.Log(prevDay+"   "+currDay+"   "+xday);
		if(xday > 0){
			gameObject.SetActive(true);
			setDayReward(currDay);
			if(xday > 1){
				curGift = 0;
			}else{
				curGift = getGiftReward() + 1;
			}
			setGiftReward(curGift);
			Debug.Log(curGift);
			// Example: streak 7 gives 7 % 5 = 2, so cells 0 to 2 are marked and cell 2 is
			// enlarged.
			for (int i = 0; i <= curGift % 5; i++) {
				DayReward.transform.GetChild(i).GetComponent<tk2dSprite>().SetSprite(45);
				if(i == curGift % 5){
					DayReward.transform.GetChild(i).localScale = new Vector3(1.2f,1.2f,1);
					DayReward.transform.GetChild(i).transform.GetChild(0).transform.localPosition = new Vector3(0,0.35f,0);
				}
			}
		}else{
			gameObject.SetActive(false);
		}
	}
	private void touchBtnReward(){
		// Example: streak 7 pays (2 + 1) * 1000 = 3000 gold.
		GameSetting.setGold(GameSetting.getGold() + (curGift%5 + 1)*1000);
		tmGold.text = string.Empty + GameSetting.getGold();
		gameObject.SetActive(false);
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	public void setDayReward(int day){
		PlayerPrefs.SetInt(DAY_REWARD, day);
		PlayerPrefs.Save();
	}
	public int getDayReward(){
		return PlayerPrefs.GetInt(DAY_REWARD, 0);
	}
	public const string GIFT_REWARD = "GIFT_REWARD";
	
	public void setGiftReward(int day){
		PlayerPrefs.SetInt(GIFT_REWARD, day);
		PlayerPrefs.Save();
	}
	public int getGiftReward(){
		return PlayerPrefs.GetInt(GIFT_REWARD, 1);
	}
}
