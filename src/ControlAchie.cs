using UnityEngine;

public class ControlAchie : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Back button of the achievements screen; returns to map selection.
	/// </summary>
	void gotoSelectMap() {
		SoundManager.Instance.btnClickTouch();
		Application.LoadLevel ("SelectMap");
	}
}
