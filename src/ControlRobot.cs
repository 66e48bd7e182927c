using UnityEngine;
using Spine;

/// <summary>
/// Every enemy's and boss's controller, on the same object as its Robot or Boss5 script, which
/// takes the ske messages this sends.
/// </summary>
public class ControlRobot : MonoBehaviour {
	public enum TYPE_STATE_ROBOT { IDLE, MOVE, JUMP, HIT, BLOCK, ATTACK1, ATTACK2, DIE };

	public TYPE_STATE_ROBOT type_state = TYPE_STATE_ROBOT.IDLE;
	public GameObject enemyTarget;
	public int damAttack1 = 1;
	public int damAttack2 = 1;
	public float rangeAttack1 = 3;
	public float timeActiveAttack1Probability = 50;
	public float countTimeBlock;
	public bool setupSke;
	public bool checkFlip;
	public bool canCheckFlipSke = true;
	public bool isTiepDat;
	public TrackEntry trackEntrySke;

	public void setTrackSke (TrackEntry trackEntryNew) {
		trackEntrySke = trackEntryNew;
	}

	public void robotIdle () {
	}

	public void robotMove () {
	}

	public void robotFlip () {
	}

	public void robotDie () {
	}

	public void setupRobotTuTA () {
	}

	public void daXuatHienDoiResume () {
	}

	public void pauseAttack () {
	}
}
