using UnityEngine;
using Spine;

/// <summary>
/// Every enemy's and boss's controller, on the same object as its Robot or Boss5 script, which
/// plays the ske messages this sends once it has set itself up (setupSke). The robot waits until it
/// stands on the ground, turns to its target (the player), closes in when it sees it, attacks when
/// in range, takes the player's hits and dies.
/// </summary>
public class ControlRobot : MonoBehaviour {
	public enum TYPE_STATE_ROBOT { IDLE, MOVE, JUMP, HIT, BLOCK, ATTACK1, ATTACK2, DIE };

	public TYPE_STATE_ROBOT type_state = TYPE_STATE_ROBOT.IDLE;
	public GameObject enemyTarget;
	public int hp = 3;
	public int damAttack1 = 1;
	public int damAttack2 = 2;
	public float rangeAttack1 = 3;
	public float rangeView = 8;
	public float speedMove = 1;
	/// <summary>
	/// Seconds between two attacks.
	/// </summary>
	public float timeActiveAttack = 2;
	/// <summary>
	/// Percent chance that an attack is the first attack rather than the second.
	/// </summary>
	public float timeActiveAttack1Probability = 50;
	/// <summary>
	/// Percent chance to block a hit instead of taking it; a block lasts timeBlock seconds.
	/// </summary>
	public int tileBlock;
	public float timeBlock = 1;
	public float countTimeBlock;
	public bool isBoss;
	public bool setupSke;
	public bool checkFlip;
	public bool canCheckFlipSke = true;
	public bool isTiepDat;
	public TrackEntry trackEntrySke;
	private int fullHp;
	private float countTimeAttack;
	private float countTimePause;
	private bool isIdleWaiting;

	void Awake () {
		fullHp = hp;
	}

	/// <summary>
	/// Sets the robot up where it appears, as new: full health, the player as target, idle.
	/// </summary>
	public void setupRobotTuTA () {
		hp = fullHp;
		enemyTarget = ControlCreate.player;
		type_state = TYPE_STATE_ROBOT.IDLE;
		countTimeAttack = timeActiveAttack;
		countTimePause = 0;
		countTimeBlock = 0;
		isTiepDat = rigidbody == null || !rigidbody.useGravity;
		isIdleWaiting = true;
	}

	/// <summary>
	/// Keeps the robot still for a while after it appears; the boss of map 4 waits so.
	/// </summary>
	public void daXuatHienDoiResume () {
		countTimePause = 2;
	}

	/// <summary>
	/// Holds the attacks while the robot is being put in place.
	/// </summary>
	public void pauseAttack () {
		countTimePause = 1;
	}

	void Update () {
		if (!setupSke || type_state == TYPE_STATE_ROBOT.DIE) {
			return;
		}
		if (isIdleWaiting) {
			isIdleWaiting = false;
			robotIdle();
		}
		if (countTimeBlock > 0) {
			countTimeBlock -= Time.deltaTime;
		}
		if (enemyTarget == null || !enemyTarget.activeSelf) {
			enemyTarget = ControlCreate.player;
		}
		if (countTimePause > 0) {
			countTimePause -= Time.deltaTime;
			return;
		}
		if (enemyTarget == null || !isTiepDat || ControlCreate.stageGame == ControlCreate.STAGE_GAME.PAUSE) {
			return;
		}
		if (type_state != TYPE_STATE_ROBOT.IDLE && type_state != TYPE_STATE_ROBOT.MOVE) {
			return;
		}
		robotFlip();
		float kc = enemyTarget.transform.position.x - transform.position.x;
		float kcAbs = kc < 0 ? -kc : kc;
		if (kcAbs <= rangeAttack1) {
			if (type_state == TYPE_STATE_ROBOT.MOVE) {
				robotIdle();
			}
			countTimeAttack -= Time.deltaTime;
			if (countTimeAttack <= 0) {
				countTimeAttack = timeActiveAttack;
				robotAttack();
			}
		} else if (kcAbs <= rangeView) {
			if (type_state != TYPE_STATE_ROBOT.MOVE) {
				robotMove();
			}
			transform.position = new Vector3(transform.position.x + (kc < 0 ? -speedMove : speedMove) * Time.deltaTime, transform.position.y, transform.position.z);
		} else if (type_state == TYPE_STATE_ROBOT.MOVE) {
			robotIdle();
		}
	}

	private void sendSke (string nameSke) {
		if (setupSke) {
			gameObject.SendMessage(nameSke);
		}
	}

	public void setTrackSke (TrackEntry trackEntryNew) {
		trackEntrySke = trackEntryNew;
	}

	public void robotIdle () {
		type_state = TYPE_STATE_ROBOT.IDLE;
		sendSke("skeIdle");
	}

	public void robotMove () {
		type_state = TYPE_STATE_ROBOT.MOVE;
		sendSke("skeMove");
	}

	/// <summary>
	/// Faces the target: checkFlip is true while the target is to the right.
	/// </summary>
	public void robotFlip () {
		if (!canCheckFlipSke || enemyTarget == null) {
			return;
		}
		checkFlip = enemyTarget.transform.position.x > transform.position.x;
		sendSke("skeFlip");
	}

	private void robotAttack () {
		if (Random.Range(0, 100) < timeActiveAttack1Probability) {
			type_state = TYPE_STATE_ROBOT.ATTACK1;
			sendSke("skeAttack1");
		} else {
			type_state = TYPE_STATE_ROBOT.ATTACK2;
			sendSke("skeAttack2");
		}
	}

	private void robotHit () {
		type_state = TYPE_STATE_ROBOT.HIT;
		SoundManager.Instance.enemyHit();
		sendSke("skeHit");
	}

	private void robotBlock () {
		type_state = TYPE_STATE_ROBOT.BLOCK;
		countTimeBlock = timeBlock;
		sendSke("skeBlock");
	}

	/// <summary>
	/// Dies once: the robot's script plays its death, and the level counts the kill.
	/// </summary>
	public void robotDie () {
		if (type_state == TYPE_STATE_ROBOT.DIE) {
			return;
		}
		type_state = TYPE_STATE_ROBOT.DIE;
		sendSke("skeDie");
		ControlCreate.Instance.addKill(transform.position, isBoss);
	}

	/// <summary>
	/// The player's weapons hurt the robot; a blocking robot takes nothing.
	/// </summary>
	private void checkHitFromPlayer (GameObject weapon) {
		MoTaVatThe moTaVatThe = weapon.GetComponent<MoTaVatThe>();
		InfoWeapon infoWeapon = weapon.GetComponent<InfoWeapon>();
		if (type_state == TYPE_STATE_ROBOT.DIE || moTaVatThe == null || infoWeapon == null || moTaVatThe.typeVatThe != MoTaVatThe.TYPE_VATTHE.AttackPlayer) {
			return;
		}
		if (type_state == TYPE_STATE_ROBOT.BLOCK) {
			return;
		}
		if (Random.Range(0, 100) < tileBlock) {
			robotBlock();
			return;
		}
		hp -= infoWeapon.indexDam;
		if (hp <= 0) {
			robotDie();
		} else {
			robotHit();
		}
	}

	void OnTriggerEnter (Collider col) {
		checkHitFromPlayer(col.gameObject);
	}

	/// <summary>
	/// Coming down on anything solid is landing.
	/// </summary>
	void OnCollisionEnter (Collision col) {
		isTiepDat = true;
		checkHitFromPlayer(col.collider.gameObject);
	}
}
