/*
 * Runs the shop screen, which switches among five panel groups by index: hero, item, upgrade,
 * vehicles and gem purchase. curShop is the group on screen. enableTouch stays true for the length
 * of a switch, and every select handler ignores taps while it is set. Awake loads the language
 * file before Start fills the gem and gold labels.
 */
using UnityEngine;
using System.Collections;
public class ShopScene : MonoBehaviour {
	public bool enableTouch;
	public tk2dTextMesh txtGem;
	public tk2dTextMesh txtCoin;
	public Language defaultLanguage;
	
	private int curShop;
	public GameObject[] groupShop;
	public GameObject[] buttonShop;
	public Tutorial tut;
	void Start () {
		txtGem.text = string.Empty + GameSetting.getGem();
		txtCoin.text = string.Empty + GameSetting.getGold();
		txtCoin.GetComponent<EffectGold>().curMoney = GameSetting.getGold();
		txtGem.GetComponent<EffectGold>().curMoney = GameSetting.getGem();
	}
	
	void Awake(){
		LanguageManager.LoadLanguageFile(defaultLanguage);
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Shrinks the old group over 0.2 s. It then raises the old tab to y -0.28 with sprite 49 and
	/// lowers the new one to -0.37 with sprite 50. After 0.3 s it restores the old group's scale,
	/// hides it and shows the new one.
	/// </summary>
	IEnumerator changeShop(int nextShop){
		enableTouch = true;
		iTween.ScaleTo(groupShop[curShop],iTween.Hash("scale",new Vector3(0,0,transform.localPosition.z),"time",0.2f,"easetype",iTween.EaseType.linear));
		buttonShop[curShop].transform.localPosition = new Vector3(buttonShop[curShop].transform.localPosition.x,-0.28f,0f);
		buttonShop[curShop].transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(49);
		
		buttonShop[nextShop].transform.localPosition = new Vector3(buttonShop[nextShop].transform.localPosition.x,-0.37f,0f);
		buttonShop[nextShop].transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(50);
		
		yield return new WaitForSeconds(0.3f);
		
		groupShop[curShop].transform.localScale = new Vector3(1,1,1f);
		groupShop[curShop].SetActive(false);
		groupShop[nextShop].SetActive(true);
		enableTouch = false;
		curShop = nextShop;
		// At tutorial step 1, the first switch advances the tutorial to step 2 and refreshes its
		// display.
		if(Tutorial.getTutorial ()== 1){
               	Tutorial.setTutorial(2);
               	tut.setTut();
        }
	}
	
	void hideAllGroup(){
		
	}
	
	void selectHero(){
		if(enableTouch)return;
		if(curShop == 0)return;
		SoundManager.Instance.btnClickTouch();
		StopAllCoroutines();
		StartCoroutine(changeShop(0));
		// Hero data is refreshed right after the switch starts, while the panel is still
		// animating.
		groupShop[0].GetComponent<ControlHero>().checkChange();
		return;
	}
	
	void selectItem(){
		if(enableTouch)return;
		if(curShop == 1)return;
		SoundManager.Instance.btnClickTouch();
		StopAllCoroutines();
		StartCoroutine(changeShop(1));
		return;
	}
	
	/// <summary>
	/// Public so Notification's yes button can open the gem shop.
	/// </summary>
	public void selectUpgrade(){
		if(enableTouch)return;
		if(curShop == 2)return;
		SoundManager.Instance.btnClickTouch();
		StopAllCoroutines();
		StartCoroutine(changeShop(2));
		groupShop[2].GetComponent<ControlUpgrade>().checkHero();
		groupShop[2].GetComponent<ControlUpgrade>().resetBar();
		groupShop[2].GetComponent<ControlUpgrade>().nextBar();
		return;
	}
	void selectVehicles(){
		if(enableTouch)return;
		if(curShop == 3)return;
		SoundManager.Instance.btnClickTouch();
		StopAllCoroutines();
		StartCoroutine(changeShop(3));
		return;
	}
	
	public void selectBuyGem(){
		if(enableTouch)return;
		if(curShop == 4)return;
		SoundManager.Instance.btnClickTouch();
		StopAllCoroutines();
		StartCoroutine(changeShop(4));
	}
	
	void btnReturn(){
		SoundManager.Instance.btnClickTouch();
		Application.LoadLevel("SelectMap");
	}
	
	private void btnReturnTut(){
		SoundManager.Instance.btnClickTouch();
		// Leaving through the tutorial path stores step 5 before loading SelectMap.
		Tutorial.setTutorial(5);
		Application.LoadLevel("SelectMap");
    }
}
