using UnityEngine;

/// <summary>
/// The level's pause popup: pauses and resumes the level, opens the settings and goes back to map
/// select. isTutorial keeps it closed during the in-level tutorial.
/// </summary>
public class PausePopup : MonoBehaviour {
	public bool isTutorial;
	public GameObject groupPause;
	public SettingPopup settingPopup;

	private void showPause () {
		if (isTutorial || ControlCreate.stageGame == ControlCreate.STAGE_GAME.PAUSE) {
			return;
		}
		SoundManager.Instance.btnClickTouch();
		ControlCreate.Instance.pauseGame();
		groupPause.SetActive(true);
	}

	private void resumeGame () {
		SoundManager.Instance.btnClickTouch();
		groupPause.SetActive(false);
		ControlCreate.Instance.resumeGame();
	}

	private void settingGame () {
		SoundManager.Instance.btnClickTouch();
		settingPopup.setUpMove();
	}

	private void homeGame () {
		SoundManager.Instance.btnClickTouch();
		ControlCreate.Instance.resumeGame();
		ControlCreate.Instance.backToMap();
	}
}
