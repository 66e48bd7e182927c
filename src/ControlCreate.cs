using UnityEngine;

/// <summary>
/// The level's controller. It makes the player of the equipped hero, passes the level's buttons
/// on to it, pauses and resumes the level, counts what the level's quest counts (kills, seconds,
/// distance, items) and ends the level: won when the quest is done or the boss dies, lost when the
/// player dies. Its static state outlives scenes: the title screen clears the chosen items, the
/// loading screen reads whether the game is paused.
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
	public GameObject btnJump;
	public GameObject btnAttack;
	public GameObject btnBlock;
	public ControlUseItemInGame[] itemButtons;
	public ControlUseItemInGame vehicleButton;
	public MuaBom muaBom;
	public TutorialGamePlay tutorialGamePlay;
	public GameObject popupWin;
	public GameObject popupGameOver;
	public tk2dTextMesh txtWinGold;
	public tk2dTextMesh txtWinGem;
	public GameObject prefabCoin;
	public GameObject prefabItem;
	/// <summary>
	/// Percent chances that a killed enemy drops a coin, or else an item.
	/// </summary>
	public int tileCoin = 50;
	public int tileItem = 25;
	public float xStart = 2;
	public float yStart = 3;
	/// <summary>
	/// Kills closer together than this many seconds make a combo.
	/// </summary>
	public float timeCombo = 2;

	private GameObject playerNguoi;
	private int countCoin;
	private int countKill;
	private int countItem;
	private int countCombo;
	private float countTimeCombo;
	private float timePlay;
	private bool isEndGame;
	private bool isBossShow;
	private int indexTutor;

	private static ControlCreate instance;
	public static ControlCreate Instance { get { return instance; } }

	/// <summary>
	/// Hero N plays as PN, hero 1 when none is equipped. A boss level is shorter than the others.
	/// </summary>
	void Awake () {
		instance = this;
		idPlayer = (ID_PLAYER)ControlUpgrade.getHeroEquip();
		rangeMap = CreateMapDuoiDat.modelGame == CreateMapDuoiDat.MODEL_GAME.END_GAME ? 150 + 10 * CreateMapDuoiDat.lvMap : 500;
		stageGame = STAGE_GAME.RUNNING;
		isPause = 1;
		Time.timeScale = 1;
	}

	/// <summary>
	/// On map 0 the first item is the tutorial's bomb.
	/// </summary>
	void Start () {
		int[] idItems = {CreateMapDuoiDat.indexMap1 == 0 ? ControlUseItemInGame.boomNho : idItem1, idItem2, idItem3};
		for (int i = 0; i < itemButtons.Length; i++) {
			itemButtons[i].setupItem(idItems[i]);
		}
		vehicleButton.setupVehicle(ControlVehicles.getEquipState());
		tutorialGamePlay.gameObject.SetActive(CreateMapDuoiDat.indexMap1 == 0);
		if (CreateMapDuoiDat.indexMap1 == 0) {
			indexTutor = 1;
			tutorialGamePlay.setHuongDanJumpAttack();
		}
	}

	/// <summary>
	/// Makes the player from its prefab at the start of the map, under the map's objects: above
	/// the first piece of land where the map maker built some, else at yStart.
	/// </summary>
	public void setupCreateMatch (string namePlayer, string nameVehicle) {
		GameObject obj = Instantiate(Resources.Load(namePlayer, typeof(GameObject))) as GameObject;
		obj.transform.parent = CreateMapDuoiDat.Instance.parentLandTide.transform;
		float y = yStart;
		if (CreateMapDuoiDat.Instance.arrLandInfo.Count > 0) {
			y = CreateMapDuoiDat.Instance.arrLandInfo[0].positionLandY + CreateMapDuoiDat.Instance.arrLandInfo[0].height + 0.5f;
		}
		obj.transform.position = new Vector3(xStart, y, obj.transform.position.z);
		player = setupPlayer(obj);
	}

	private GameObject setupPlayer (GameObject obj) {
		ControlPlayer controlPlayer = obj.GetComponent<ControlPlayer>();
		controlPlayer.camera = cameraMain;
		controlPlayer.controlUI = ControlUi.Instance;
		controlPlayer.setupElement();
		player = obj;
		ControlUi.Instance.setHP(controlPlayer.hp);
		return obj;
	}

	void Update () {
		if (countTimeCombo > 0) {
			countTimeCombo -= Time.deltaTime;
		}
		if (isEndGame || player == null) {
			return;
		}
		if (stageGame == STAGE_GAME.RUNNING) {
			timePlay += Time.deltaTime;
		}
		int lv = CreateMapDuoiDat.lvMap;
		int range = (int)(player.transform.position.x - xStart);
		switch (CreateMapDuoiDat.modelGame) {
		case CreateMapDuoiDat.MODEL_GAME.COUNT_KILL:
			checkQuest(countKill, 20 + 2 * lv);
			break;
		case CreateMapDuoiDat.MODEL_GAME.COUNT_TIME:
			checkQuest((int)timePlay, 30 + 5 * lv);
			break;
		case CreateMapDuoiDat.MODEL_GAME.COUNT_RANGE:
			checkQuest(range, 100 + 10 * lv);
			break;
		case CreateMapDuoiDat.MODEL_GAME.COUNT_ITEM:
			checkQuest(countItem, 5 + lv);
			break;
		default:
			ControlUi.Instance.setQuest(range + "/" + (int)rangeMap);
			if (!isBossShow && player.transform.position.x >= CreateMapDuoiDat.Instance.arrToaDoBoss[0].x) {
				isBossShow = true;
				player.GetComponent<ControlPlayer>().isBoss = true;
				CreateMapDuoiDat.Instance.setShowBoss();
				SoundManager.Instance.gapBoss();
				if (indexTutor > 0) {
					indexTutor = 3;
					tutorialGamePlay.gameObject.SetActive(true);
					tutorialGamePlay.setFinishBoss();
				}
			}
			break;
		}
		if (indexTutor == 1 && range >= rangeMap / 2) {
			indexTutor = 2;
			tutorialGamePlay.gameObject.SetActive(true);
			tutorialGamePlay.setThaBom();
		}
	}

	private void checkQuest (int count, int target) {
		ControlUi.Instance.setQuest(count + "/" + target);
		if (count >= target) {
			winGame();
		}
	}

	private void touchJump () {
		player.GetComponent<ControlPlayer>().actionJump();
	}

	private void touchAttack () {
		player.GetComponent<ControlPlayer>().actionAttack();
	}

	private void touchBlock () {
		player.GetComponent<ControlPlayer>().actionBlock();
	}

	private void touchBlockUp () {
		player.GetComponent<ControlPlayer>().boActionBlock();
	}

	/// <summary>
	/// Turns the jump, attack and block buttons off, as on a lift or at the level's end.
	/// </summary>
	public void stopActionBtn () {
		btnJump.SetActive(false);
		btnAttack.SetActive(false);
		btnBlock.SetActive(false);
	}

	public void resumeActionBtn () {
		btnJump.SetActive(true);
		btnAttack.SetActive(true);
		btnBlock.SetActive(true);
	}

	/// <summary>
	/// Stops the player's actions when it dies or its vehicle is hit; a hit vehicle's come back when
	/// its hit freeze is over, unless the level has ended by then.
	/// </summary>
	public void stopAllAction () {
		stopActionBtn();
		StartCoroutine(resumeAfterHit(player.GetComponent<ControlPlayer>().timeFreezeHit));
	}

	private System.Collections.IEnumerator resumeAfterHit (float time) {
		yield return new WaitForSeconds(time);
		if (!isEndGame && player.activeSelf) {
			resumeActionBtn();
		}
	}

	public void pauseGame () {
		stageGame = STAGE_GAME.PAUSE;
		isPause = 0;
		Time.timeScale = 0;
	}

	public void resumeGame () {
		stageGame = STAGE_GAME.RUNNING;
		isPause = 1;
		Time.timeScale = 1;
	}

	/// <summary>
	/// Back to map select through the loading screen, which shows the interstitial there.
	/// </summary>
	public void backToMap () {
		Time.timeScale = 1;
		Loading.indexNext = 1;
		Application.LoadLevel("LoadingScene");
	}

	/// <summary>
	/// A coin that reached the HUD: it is counted and added to the gold.
	/// </summary>
	public void addCoin (int indexCoin) {
		countCoin += indexCoin;
		GameSetting.setGold(GameSetting.getGold() + indexCoin);
		SoundManager.Instance.playerNhatVang();
		ControlUi.Instance.setCoin(countCoin);
	}

	/// <summary>
	/// An item that reached the HUD: it is counted for the quest and added to those owned.
	/// </summary>
	public void setCountItem (int indexItem) {
		countItem++;
		ControlItem.setHaveItem(indexItem, ControlItem.getHaveItem(indexItem) + 1);
		SoundManager.Instance.playerNhatVang();
	}

	/// <summary>
	/// A robot died: the kill counts for the quest and the achievements, kills close together make
	/// a combo, and it may drop a coin or an item. A boss's death wins the level. Robots cleared
	/// away once the level has ended count for nothing.
	/// </summary>
	public void addKill (Vector3 position, bool isBoss) {
		if (isEndGame) {
			return;
		}
		countKill++;
		DetailAchieve.setAchie(0, DetailAchieve.getAchie(0) + 1);
		countCombo = countTimeCombo > 0 ? countCombo + 1 : 1;
		countTimeCombo = timeCombo;
		if (countCombo >= 2) {
			SoundManager.Instance.killEnemy(countCombo > 11 ? 11 : countCombo);
		}
		if (isBoss) {
			setupEndGameWhileBossDie();
			return;
		}
		int tile = Random.Range(0, 100);
		if (tile < tileCoin) {
			Coin coin = (Instantiate(prefabCoin, position, Quaternion.identity) as GameObject).GetComponent<Coin>();
			coin.xPosition = position.x;
			coin.yPosition = position.y;
			coin.gameObject.SetActive(true);
			coin.setMoveEnd();
		} else if (tile < tileCoin + tileItem) {
			ItemModel item = (Instantiate(prefabItem, position, Quaternion.identity) as GameObject).GetComponent<ItemModel>();
			item.indexItem = Random.Range(1, 11);
			item.gameObject.SetActive(true);
			item.setMoveEnd();
		}
	}

	/// <summary>
	/// The player won: the level stops, the quest pays (SelectMap.checkquaDay) and the win popup
	/// shows what it paid.
	/// </summary>
	private void winGame () {
		isEndGame = true;
		player.GetComponent<ControlPlayer>().pausePlayer();
		CreateMapDuoiDat.Instance.setupEndMission();
		SoundManager.Instance.victoryGame();
		int gold = GameSetting.getGold();
		int gem = GameSetting.getGem();
		SelectMap.checkquaDay();
		txtWinGold.text = string.Empty + (GameSetting.getGold() - gold);
		txtWinGem.text = string.Empty + (GameSetting.getGem() - gem);
		DetailAchieve.setAchie(2, DetailAchieve.getAchie(2) + 1);
		saveTimePlay();
		popupWin.SetActive(true);
	}

	public void setupEndGameWhileBossDie () {
		if (isEndGame) {
			return;
		}
		DetailAchieve.setAchie(1, DetailAchieve.getAchie(1) + 1);
		winGame();
	}

	/// <summary>
	/// The player died: the game-over popup shows with the fail sound; nothing is paid.
	/// </summary>
	public void setPopupGameOver () {
		if (isEndGame) {
			return;
		}
		isEndGame = true;
		saveTimePlay();
		SoundManager.Instance.failGame();
		popupGameOver.SetActive(true);
	}

	private void saveTimePlay () {
		DetailAchieve.setAchie(3, DetailAchieve.getAchie(3) + (int)timePlay);
	}

	/// <summary>
	/// Boss 5 fights in its arena at the map's start: the player is put at the arena's left.
	/// </summary>
	public void setupXuatHienBoss5 (GameObject boss) {
		player.transform.position = new Vector3(1, player.transform.position.y, player.transform.position.z);
	}

	/// <summary>
	/// Bombs 9 and 10: the bomb rain of muaBom with that damage, one wave (0) or three (1).
	/// </summary>
	public void setupGoiBomUseItemBom (int dam, int indexBom) {
		muaBom.setupDamBoom(dam);
		if (indexBom == 0) {
			muaBom.goiBoom();
		} else {
			muaBom.goiBoomNLan();
		}
	}

	/// <summary>
	/// The player becomes the equipped vehicle (Vehicle1 to Vehicle4), with its health, damage and
	/// speed; vehicles 1 and 2 shoot as the police car, 3 and 4 as the monster.
	/// </summary>
	public void useVehicle () {
		int idVer = ControlVehicles.getEquipState();
		idVehicle = idVer <= 2 ? ID_VEHICLES.CAR_POLICE1 : ID_VEHICLES.MONSTER1;
		playerNguoi = player;
		GameObject vehicle = Instantiate(Resources.Load("Vehicle" + idVer, typeof(GameObject))) as GameObject;
		vehicle.transform.parent = playerNguoi.transform.parent;
		vehicle.transform.position = playerNguoi.transform.position;
		ControlPlayer controlPlayer = vehicle.GetComponent<ControlPlayer>();
		controlPlayer.hp = controlPlayer.fullHp = ControlVehicles.getHealthVehicles();
		controlPlayer.damAttack = controlPlayer.damAttackThuc = ControlVehicles.getDameVehicles();
		controlPlayer.speed = new Vector2(ControlVehicles.getSpeedVehicles(), controlPlayer.speed.y);
		playerNguoi.SetActive(false);
		setupPlayer(vehicle);
		SoundManager.Instance.bienhinh();
	}

	/// <summary>
	/// The vehicle's health ran out: it blows up and the hero comes back where it was.
	/// </summary>
	public void destroyVehicle () {
		GameObject componentDie = player.GetComponent<ControlPlayer>().componentDie;
		if (componentDie != null) {
			GameObject objectBoom = Instantiate(componentDie, player.transform.position, Quaternion.identity) as GameObject;
			objectBoom.transform.parent = player.transform.parent;
			objectBoom.SetActive(true);
		}
		SoundManager.Instance.soundBomNo();
		playerNguoi.transform.position = player.transform.position;
		Destroy(player);
		playerNguoi.SetActive(true);
		player = playerNguoi;
		ControlUi.Instance.setHP(player.GetComponent<ControlPlayer>().hp);
		resumeActionBtn();
	}
}
