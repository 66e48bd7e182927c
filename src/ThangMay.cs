/*
 * Lifts objecThang by heightUpTM over three seconds while holding the player beside it:
 * startThangMay pauses button actions, sets the player's flags and starts the move, naming
 * stopThangMay as the iTween completion message, which resumes actions, sets koHoatDongNua and
 * clears controlPlayer.
 */
using UnityEngine;

public class ThangMay : MonoBehaviour {
    public GameObject objecThang;
    public bool koHoatDongNua;
    public bool active;
    public ControlPlayer controlPlayer;
    float yCu;
    public float heightUpTM = 4.8f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
    public void startThangMay()
    {
        active = true;
        controlPlayer.isThangMay = true;
        ControlCreate.Instance.stopActionBtn();
        controlPlayer.checkActionJump = true;

        controlPlayer.gameObject.rigidbody.velocity = Vector3.zero;
        // Puts the player one unit right of this object on x, keeping its own y and z.
        controlPlayer.transform.position = new Vector3(transform.position.x + 1f, controlPlayer.transform.position.y, controlPlayer.transform.position.z);
        iTween.MoveTo(objecThang, iTween.Hash("y", objecThang.transform.position.y + heightUpTM, "time", 3f, "easetype", iTween.EaseType.linear,
            "onComplete", "stopThangMay"));
    }
    void stopThangMay()
    {
        ControlCreate.Instance.resumeActionBtn();
        koHoatDongNua = true;
        controlPlayer.isThangMay = false;
        controlPlayer.boActionBlock();
        active = false;
        // After this, controlPlayer must be assigned again before another startThangMay call.
        controlPlayer = null;
    }
}
