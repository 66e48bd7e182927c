using UnityEngine;

/// <summary>
/// The level's controller. Its static state outlives scenes: the title screen clears the chosen
/// items, the loading screen reads whether the game is paused.
/// </summary>
public class ControlCreate : MonoBehaviour {
	public enum ID_PLAYER { P0, P1, P2, P3, P4 };
	public enum ID_VEHICLES { CAR_POLICE1, MONSTER1 };
	public enum STAGE_GAME { RUNNING, PAUSE };

	public static GameObject player;
	public static ID_PLAYER idPlayer = ID_PLAYER.P1;
	public static ID_VEHICLES idVehicle = ID_VEHICLES.CAR_POLICE1;
	public static STAGE_GAME stageGame = STAGE_GAME.RUNNING;
	/// <summary>
	/// 1 while the level runs, 0 while it is paused.
	/// </summary>
	public static int isPause = 1;
	public static int idItem1, idItem2, idItem3;
	/// <summary>
	/// The map's length, set before CreateMapDuoiDat starts.
	/// </summary>
	public static float rangeMap = 500;

	public Camera cameraMain;

	private static ControlCreate instance;
	public static ControlCreate Instance { get { return instance; } }

	void Awake () {
		instance = this;
	}

	public void setupCreateMatch (string namePlayer, string nameVehicle) {
	}

	public void stopActionBtn () {
	}

	public void resumeActionBtn () {
	}

	public void stopAllAction () {
	}

	public void addCoint (int indexCoin) {
	}

	public void setCountItem (int indexItem) {
	}

	public void setPopupGameOver () {
	}

	public void setupEndGameWhileBossDie () {
	}

	public void setupXuatHienBoss5 (GameObject boss) {
	}

	public void setupGoiBomUseItemBom (int dam, int indexBom) {
	}

	public void useVehicle () {
	}

	public void destroyVehicle () {
	}
}
