/*
 * Shows the guided tutorial. Its step is stored under COUNT_TUTORIAL, where the default is 0 and a
 * negative value means finished. setTut places the hand, the text box and the buttons for steps 0
 * to 6. Other scripts store a new step and then call setTut. Start hides the object after day 1 or
 * once the tutorial is finished, but it still runs setTut.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
	public const string COUNT_TUTORIAL = "COUNT_TUTORIAL";
	public GameObject btnShop;
	public GameObject hand;
	public GameObject map1;
	public GameObject bgText;
	public tk2dTextMesh textTutorial;
	public GameObject btnUpgrade;
	// Use this for initialization
	void Start () {
		if(SelectMap.getDay() > 1){
			gameObject.SetActive(false);
		}
		if(getTutorial () <0){
			gameObject.SetActive(false);
		}
		setTut();
	}
	
	public void setTut(){
		switch(getTutorial()){
			case 0:
			textTutorial.Key = "guide_4";
			btnShop.SetActive(true);
			break;
			
			case 1:
			textTutorial.Key = "guide_5";
			hand.transform.localPosition = new Vector3(2.7f,3.8f,-1);
			bgText.transform.localPosition = new Vector3(4f,0.75f,-1);
			break;
			
			case 2:
			textTutorial.Key = "guide_6";
			btnUpgrade.transform.localPosition = new Vector3(btnUpgrade.transform.localPosition.x,4.43f,0);
			btnUpgrade.transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(50);
			bgText.transform.localPosition = new Vector3(5f,0.75f,-1);
			hand.transform.localPosition = new Vector3(5.95f,0.65f,-1);
			break;
			
			case 3:
			textTutorial.Key = "guide_7";
			hand.SetActive(false);
			// Step 3 has no hand. Instead it enables the text box collider, and changeTut acts
			// only at step 3, moving to step 4 and disabling the collider again.
			bgText.GetComponent<BoxCollider>().enabled = true;
			break;
			
			case 4:
			textTutorial.Key = "guide_8";
			hand.SetActive(true);
			hand.transform.localPosition = new Vector3(0.4f,0.88f,-1);
			// A 180° turn about x flips the hand so it points the other way.
			hand.transform.rotation = Quaternion.Euler(new Vector3(180f,0,0));
			break;
			
			case 5:
			textTutorial.Key = "guide_9";
			hand.transform.localPosition = new Vector3(1f,1.7f,-1);
			bgText.transform.localPosition = new Vector3(4f,3.14f,-1);
			map1.SetActive(true);
			break;
			
			case 6:
			textTutorial.Key = "guide_10";
			hand.transform.localPosition = new Vector3(4.2f,0.85f,-4);
			bgText.transform.localPosition = new Vector3(4f,0.68f,-3.5f);
			map1.SetActive(false);
			break;
		}
	}
	
	private void changeTut(){
		if(getTutorial() == 3){
			setTutorial(4);
			setTut();
			bgText.GetComponent<BoxCollider>().enabled = false;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
	public static void setTutorial(int num){
		PlayerPrefs.SetInt(COUNT_TUTORIAL, num);
		PlayerPrefs.Save();
	}
	
	public static int getTutorial(){
		// The default of 0 means a first run starts at step 0.
		return PlayerPrefs.GetInt(COUNT_TUTORIAL, 0);
	}
}
