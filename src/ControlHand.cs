/*
 * Bobs this object's local y up and down between yMin (0) and yMax (0.5) by 0.02 each frame,
 * clamping and turning around at each end. resetControlHand restarts that motion from the bottom
 * and shows at most one of che1 or che2 by tutorial index, calling the reset on whichever one it
 * shows.
 */
using UnityEngine;

public class ControlHand : MonoBehaviour {
	public ControlChe che1;
	public ControlChe che2;
	private float yMin;
	private float yMax =0.5f;
	private bool isLen = true;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isLen){
			if(transform.localPosition.y>= yMax){
				isLen = false;
				// The two-argument Vector3 sets z to 0, so any local z offset is dropped on every
				// move.
				transform.localPosition = new Vector3(transform.localPosition.x,yMax);
			}else{
				transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y+0.02f);
			}
		}else{
			if(transform.localPosition.y<=yMin){
				isLen = true;
				transform.localPosition = new Vector3(transform.localPosition.x,yMin);
			}else{
				transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y-0.02f);
			
			}
		}
	}
	public void resetControlHand(int indexTutorial){
		transform.localPosition = new Vector3(transform.localPosition.x,yMin);
		isLen = true;
		if(indexTutorial == 2){
			che1.gameObject.SetActive(true);
			che1.resetControlChe();
			che2.gameObject.SetActive(false);
		}else if(indexTutorial == 3){
			che1.gameObject.SetActive(false);
			che2.gameObject.SetActive(true);
			che2.resetControlChe();
		}else{
			che1.gameObject.SetActive(false);
			che2.gameObject.SetActive(false);
		}
	}
}
