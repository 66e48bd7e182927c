using UnityEngine;

/// <summary>
/// The shop's upgrade tab. Each of the equipped hero's four parts (1 head, 2 body, 3 hand, 4 leg)
/// has a level from 0 to maxLevel; at maxLevel ControlHero swaps in that part's upgraded look.
/// </summary>
public class ControlUpgrade : MonoBehaviour {
	public const string UPGRADE_ITEM = "UPGRADE_ITEM";
	public const int maxLevel = 5;
	/// <summary>
	/// Gold for levels 1 to 4; the last level costs gems.
	/// </summary>
	private int[] valueGold = {1000,2000,3000,4000};
	private int valueGem = 20;
	/// <summary>
	/// Local x,y of the selection marker under each of the four part buttons.
	/// </summary>
	private float[,] positionChoice = {{-2.45f,-1.55f},{-1.3f,-1.55f},{-0.15f,-1.55f},{1f,-1.55f}};

	public GameObject[] heros;
	public GameObject bar;
	public tk2dTextMesh txtValue;
	public GameObject btnUpgrade;
	public GameObject choiceItem;
	public GameObject notification;
	public tk2dTextMesh tmGold;
	public tk2dTextMesh tmGem;
	public ShopScene shop;
	private int curHero = 1;
	private int curItem = 1;

	void Start () {
		checkHero();
		resetBar();
		nextBar();
	}

	/// <summary>
	/// Shows the equipped hero, whose parts this tab upgrades.
	/// </summary>
	public void checkHero () {
		curHero = getHeroEquip();
		for (int i = 0; i < heros.Length; i++) {
			heros[i].SetActive(i == curHero - 1);
		}
	}

	public void resetBar () {
		for (int i = 0; i < bar.transform.childCount; i++) {
			bar.transform.GetChild(i).GetComponent<tk2dSprite>().SetSprite(66);
		}
	}

	/// <summary>
	/// Fills a cell per level of the chosen part and shows the next level's cost.
	/// </summary>
	public void nextBar () {
		int level = getUpgradeItem(curItem, curHero);
		for (int i = 0; i < level; i++) {
			bar.transform.GetChild(i).GetComponent<tk2dSprite>().SetSprite(59);
		}
		btnUpgrade.SetActive(level < maxLevel);
		if (level < maxLevel - 1) {
			txtValue.text = string.Empty + valueGold[level];
		} else if (level == maxLevel - 1) {
			txtValue.text = string.Empty + valueGem;
		} else {
			txtValue.text = string.Empty;
		}
	}

	private void selectPart (int idItem) {
		SoundManager.Instance.btnClickTouch();
		curItem = idItem;
		choiceItem.transform.localPosition = new Vector3(positionChoice[curItem-1,0], positionChoice[curItem-1,1], -2);
		resetBar();
		nextBar();
	}

	void touchPart1 () { selectPart(1); }
	void touchPart2 () { selectPart(2); }
	void touchPart3 () { selectPart(3); }
	void touchPart4 () { selectPart(4); }

	/// <summary>
	/// Raises the chosen part one level, paying first; when short, shows the no_money notice and
	/// changes nothing. Upgrading ends tutorial step 2.
	/// </summary>
	private void touchUpgrade () {
		int level = getUpgradeItem(curItem, curHero);
		if (level >= maxLevel) {
			return;
		}
		bool isGem = level == maxLevel - 1;
		int value = isGem ? valueGem : valueGold[level];
		if ((isGem ? GameSetting.getGem() : GameSetting.getGold()) < value) {
			notification.SetActive(true);
			notification.GetComponent<Notification>().txtNotification.Key = "no_money";
			return;
		}
		if (isGem) {
			GameSetting.setGem(GameSetting.getGem() - value);
			StartCoroutine(tmGem.GetComponent<EffectGold>().setTien(GameSetting.getGem()));
		} else {
			GameSetting.setGold(GameSetting.getGold() - value);
			StartCoroutine(tmGold.GetComponent<EffectGold>().setTien(GameSetting.getGold()));
		}
		SoundManager.Instance.nangcap();
		setUpgradeItem(curItem, curHero, level + 1);
		resetBar();
		nextBar();
		if (Tutorial.getTutorial() == 2) {
			Tutorial.setTutorial(3);
			shop.tut.setTut();
		}
	}

	/// <summary>
	/// The equipped hero (state 1 in ControlHero); hero 1 when none is.
	/// </summary>
	public static int getHeroEquip () {
		for (int i = 1; i <= 4; i++) {
			if (ControlHero.getEquipState(i) == 1) {
				return i;
			}
		}
		return 1;
	}

	/// <summary>
	/// The key is the prefix, the hero and the part, e.g. "UPGRADE_ITEM2_3" for hero 2's hand.
	/// </summary>
	public static int getUpgradeItem (int idItem, int idHero) {
		return PlayerPrefs.GetInt(UPGRADE_ITEM + idHero + "_" + idItem, 0);
	}

	public static void setUpgradeItem (int idItem, int idHero, int level) {
		PlayerPrefs.SetInt(UPGRADE_ITEM + idHero + "_" + idItem, level);
		PlayerPrefs.Save();
	}
}
