/*
 * Drives one achievement row. It shows progress from the counter stored for typeQuest and whether
 * idAchieve has been claimed. Claiming marks it in PlayerPrefs and credits gold or gems by
 * valueReceive. The reward icon then shrinks and flies toward the matching counter, and after that
 * both counters animate to their saved totals and particles play.
 */
using UnityEngine;
using System.Collections;

public class DetailAchieve : MonoBehaviour {

	/// <summary>
	/// Progress counters are stored as this prefix plus the quest type, and claim flags as
	/// GET_ACHIEVE plus the achievement id.
	/// </summary>
	public const string INFO_ACHIEVE = "INFO_ACHIEVE";
	public const string GET_ACHIEVE = "GET_ACHIEVE";
	public int valueReceive;
	public int valueQuest;
	public bool isGem;
	public tk2dTextMesh curQuest;
	public GameObject btnGet;
	public int typeQuest;
	public int idAchieve;
	
	public tk2dTextMesh tmCoin;
	public tk2dTextMesh tmGem;
	
	public tk2dSprite bg;
	public GameObject iconGold;
	public ParticleSystem effectAddCoin;
	// Use this for initialization
	void Start () {
		// Progress is clamped to the target. For type 3, targets of 60 or more are shown divided
		// by 60 with integer division, so 150 of 300 reads "2/5".
		if(typeQuest !=3){
			if(getAchie(typeQuest) > valueQuest){
				curQuest.text = valueQuest+ "/" + valueQuest;
			}else{
				curQuest.text = getAchie(typeQuest)+ "/" + valueQuest;
			}
		}else{
			if(getAchie(typeQuest) > valueQuest){
				if(valueQuest < 60){
					curQuest.text = valueQuest+ "/" + valueQuest;
				}else{
					curQuest.text = valueQuest/60+ "/" + valueQuest/60;
				}
			}else{
				if(valueQuest < 60){
					curQuest.text = getAchie(typeQuest)+ "/" + valueQuest;
				}else{
					curQuest.text = getAchie(typeQuest)/60+ "/" + valueQuest/60;
				}
			}
		}
		// A claimed row gets background sprite 90 and loses its icon. btnGet appears only when the
		// row is unclaimed and its progress has reached the target.
		if(isReceive(idAchieve) == 1){
			bg.SetSprite(90);
			Destroy(iconGold.gameObject);
		}else{
			if(getAchie(typeQuest) >= valueQuest){
				btnGet.SetActive(true);
			}
		}
		tmGem.text = string.Empty + GameSetting.getGem();
		tmCoin.text = string.Empty + GameSetting.getGold();
		// Seeds EffectGold with the current balances so a later setTien counts from the shown
		// value.
		tmCoin.GetComponent<EffectGold>().curMoney = GameSetting.getGold();
		tmGem.GetComponent<EffectGold>().curMoney = GameSetting.getGem();
		// Each row's Start copies SelectMap's day into counter 4.
		setAchie(4, SelectMap.getDay());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void touchReview(){
		SoundManager.Instance.btnClickTouch();
		btnGet.SetActive(false);
		// The claim is saved before the currency is credited.
		setReceive(idAchieve, 1);
		if(!isGem){
			GameSetting.setGold(GameSetting.getGold() + valueReceive);
		}else{
			GameSetting.setGem(GameSetting.getGem() + valueReceive);
		}
		bg.SetSprite(90);
		setMoveEnd();
	}
	
	public void setMoveEnd(){
		// The icon is already destroyed for claimed rows, and in that case there is nothing to
		// animate.
		if(iconGold == null)return;
		Destroy(iconGold.transform.GetChild(0).gameObject);
		StartCoroutine(setupMove());
	}
	
	/// <summary>
	/// Scales the icon to 0.3 and moves it to a fixed world point over 0.3 s. The gem target
	/// differs from the gold one. The wait matches the tween time, so the counters update after
	/// arrival.
	/// </summary>
	IEnumerator setupMove(){
		float xEnd;
		float yEnd;
		if(!isGem){
			xEnd = 4.55f;
			yEnd = 4.6f;
		}else{
			xEnd = 6.26f;
			yEnd = 4.55f;
		}
		iTween.ScaleTo(iconGold,iTween.Hash("scale",new Vector3(0.3f,0.3f,transform.localPosition.z),"time",0.3f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(iconGold, iTween.Hash("position",new Vector3(xEnd,yEnd),"time",0.3f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		moveCompl();
	}
	
	private void moveCompl(){
		StartCoroutine(tmGem.GetComponent<EffectGold>().setTien(GameSetting.getGem()));
		StartCoroutine(tmCoin.GetComponent<EffectGold>().setTien(GameSetting.getGold()));
		setEffectAddCoin();
		Destroy(iconGold.gameObject);
	}
	public void setEffectAddCoin(){
		if(!effectAddCoin.gameObject.activeSelf){
			effectAddCoin.gameObject.SetActive(true);
		}
		effectAddCoin.Stop();
		effectAddCoin.Play();
	}
	public static void setAchie(int id, int valueAchie){
		PlayerPrefs.SetInt(INFO_ACHIEVE + id, valueAchie);
		PlayerPrefs.Save();
	}
	public static int getAchie(int id){
		return PlayerPrefs.GetInt(INFO_ACHIEVE + id,0);
	}
	
	public static void setReceive(int id, int valueAchie){
		PlayerPrefs.SetInt(GET_ACHIEVE + id, valueAchie);
		PlayerPrefs.Save();
	}
	public static int isReceive(int id){
		return PlayerPrefs.GetInt(GET_ACHIEVE + id,0);
	}
}
