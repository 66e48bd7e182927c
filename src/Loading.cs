/*
 * Loads the next scene as soon as it starts, picked by the static indexNext, and sets the two ad
 * flags for that route. It also moves a loading object to a given point to show it, or hides it,
 * and keeps the first instance as the shared one.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	private static Loading instance;
	public GameObject objectLoading;
	public tk2dSpriteAnimator aniRun;
	private float countTime;
	bool isNext;
	/*
	 * 0 luc dau
	 * 1 select map
	 * 2 data
	 * 
	 */
	public static int indexNext = 1;
	/// <summary>
	/// Keeps the first instance; any later copy destroys its own game object, so Instance keeps
	/// pointing at the original.
	/// </summary>
	void Awake(){
		if (instance != null) {
			Destroy(gameObject);
		} else {
			
			instance = this;
		}
	}
	public static Loading Instance { get { return instance; } }
	// Use this for initialization
	void Start () {
		GameSetting.showAd = false;
		GameSetting.showAd2 = false;
		Debug.Log(CreateMapDuoiDat.indexMap1);
		Debug.Log(indexNext + "  indexNext loading");
		
		// Values other than 0, 1, 2 and 5 load no scene; for example, indexNext 3 leaves the
		// current scene in place.
		if (indexNext == 0) {
			StartCoroutine(setupLoadSelectMap("StartMainScene"));		
		} else if (indexNext == 1) {
			GameSetting.showAd = true;
			StartCoroutine(setupLoadSelectMap("SelectMap"));
		} else if (indexNext == 2) {
			if (CreateMapDuoiDat.indexMap1 == 2) {
				Application.LoadLevel("testSpine");	
			} else {
				StartCoroutine(setupLoadSelectMap("testSpine"));
			}
			
		} else if (indexNext == 5) {
			GameSetting.showAd2 = true;
			StartCoroutine(setupLoadSelectMap("SelectMap"));
		}
		countTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (ControlCreate.stageGame == ControlCreate.STAGE_GAME.PAUSE) {
			// While the game stage is PAUSE, the run animation is stepped by hand with a fixed
			// tick of 0.0165 seconds.
			aniRun.UpdateAnimation(0.0165F);
		}
		if (countTime > 1) {			
			isNext = true;
		} else {
			countTime +=Time.deltaTime;	
		}
	}
	public void showLoading(float x,float y){
		objectLoading.transform.position = new Vector3(x,y,objectLoading.transform.position.z);
		objectLoading.SetActive(true);
	}
	public void hideLoading(){
		objectLoading.SetActive(false);
	}
	
	IEnumerator setupLoadSelectMap(string nameScreen){
		Application.LoadLevel(nameScreen);
		yield return null;
	}
}
