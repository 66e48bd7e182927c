/*
 * Runs a three-step in-game tutorial whose current step lives in the static indexTutor, set by
 * setHuongDanJumpAttack, setThaBom and setFinishBoss. Each step swaps the localized text key,
 * shows one of btnOff1 to btnOff3 and toggles the cover objects, and step 2 also freezes the game.
 * clickCloseTutorial ends step 1 only after a short wait, and ends step 2 by resuming play and
 * using the bomb item.
 */
using UnityEngine;


public class TutorialGamePlay : MonoBehaviour {
	
	/// <summary>
	/// Static, so all instances share the step and it is kept while this object is inactive; 0
	/// means no step has been set yet.
	/// </summary>
	public static int indexTutor = 0;
	
	public PausePopup popupReady;
	
	public tk2dTextMesh textTutorial;
	
	public ControlUseItemInGame itemBoom;
	
	public GameObject banTayChi;
	
	public GameObject che1;
	public GameObject che2;
	
	public Vector2 vTutorial1;
	public Vector2 vTutorial2;
	public Vector2 vTutorial3;
	
	public ControlHand controlHand;
	
	public GameObject btnOff1;
	public GameObject btnOff2;
	public GameObject btnOff3;
	
	private string strTutorial1 = "guide_1";
	private string strTutorial2 = "guide_2";
	private string strTutorial3 = "guide_3";
	
	private bool isActiveTutor1 = false;
	
	private float timeWait = 1.0f;
	private float countTimeWait;
	
	// Use this for initialization
	void Start () {
		controlHand.gameObject.SetActive(false);
		che1.SetActive(false);
		che2.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (indexTutor == 1)
		{
			if (countTimeWait > 0.0f)
			{
				// Counts down by a fixed 0.02 per frame, not by time: with timeWait at 1.0, the
				// close button starts working after about 50 frames.
				countTimeWait -= 0.02f;
			}
			else
			{
				isActiveTutor1 = true;
			}
		}
	}
	
	public void setHuongDanJumpAttack()
	{
		popupReady.isTutorial = true;
		textTutorial.Key = strTutorial1;
		banTayChi.SetActive(false);
		if (banTayChi.activeSelf == true)
		{
			banTayChi.transform.localPosition = new Vector3(vTutorial1.x, vTutorial1.y, banTayChi.transform.localPosition.z);
		}
		indexTutor = 1;
		countTimeWait = timeWait;
		isActiveTutor1 = false;
		btnOff1.SetActive(true);
		btnOff2.SetActive(false);
		btnOff3.SetActive(false);
	}
	
	public void setThaBom()
	{
		controlHand.gameObject.SetActive(true);
		controlHand.resetControlHand(1);
		textTutorial.Key = strTutorial2;
		banTayChi.SetActive(true);
		che1.SetActive(true);
		che2.SetActive(false);
		if (banTayChi.activeSelf == true)
		{
			banTayChi.transform.localPosition = new Vector3(vTutorial2.x, vTutorial2.y, banTayChi.transform.localPosition.z);
		}
		indexTutor = 2;
		
		// Freezes time and marks the stage PAUSE, which also halts the straight-line movement in
		// MoveScript; clickCloseTutorial restores both.
		Time.timeScale = 0.0f;
        ControlCreate.stageGame = ControlCreate.STAGE_GAME.PAUSE;
        ControlCreate.isPause = 0;
		btnOff1.SetActive(false);
		btnOff2.SetActive(true);
		btnOff3.SetActive(false);
	}
	
	public void setFinishBoss()
	{
		controlHand.gameObject.SetActive(true);
		controlHand.resetControlHand(2);
		textTutorial.Key = strTutorial3;
		banTayChi.SetActive(true);
		che1.SetActive(false);
		che2.SetActive(true);
		if (banTayChi.activeSelf == true)
		{
			banTayChi.transform.localPosition = new Vector3(vTutorial3.x, vTutorial3.y, banTayChi.transform.localPosition.z);
		}
		indexTutor = 3;
		btnOff1.SetActive(false);
		btnOff2.SetActive(false);
		btnOff3.SetActive(true);
	}
	
	public void clickCloseTutorial()
	{
		// In step 3, or when no step is set, a click does nothing.
		if (indexTutor == 1)
		{
			if (isActiveTutor1 == true)
			{
				popupReady.isTutorial = false;
				gameObject.SetActive(false);
			}
		}
		else if (indexTutor == 2)
		{
			ControlCreate.stageGame = ControlCreate.STAGE_GAME.RUNNING;
            Time.timeScale = 1.0f;
            ControlCreate.isPause = 1;
			// Runs only after time and the stage are restored, so the bomb item is used in a
			// running game.
			itemBoom.useItem();
			gameObject.SetActive(false);
		}
	}
}
