using UnityEngine;

public class Notification : MonoBehaviour {
	public ShopScene shopScene;
	public tk2dTextMesh txtNotification;
	public GameObject buttonYes;
	public GameObject buttonNo;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void clickNo(){
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Yes opens the gem shop tab before hiding the notice.
	/// </summary>
	private void clickYes(){
		shopScene.selectBuyGem();
		gameObject.SetActive(false);
	}
}
