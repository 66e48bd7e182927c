using UnityEngine;

/// <summary>
/// The shop's item tab. Item ids run 1 to 10 (small and large heal, attack, speed, shield and bomb,
/// as ControlUseItemInGame names them); every per-item array is indexed by id minus 1. Up to three
/// owned items are chosen to take into the level (ControlCreate.idItem1 to idItem3).
/// </summary>
public class ControlItem : MonoBehaviour {
	public const string HAVE_ITEM = "HAVE_ITEM";
	public const int maxHave = 99;
	/// <summary>
	/// The small items cost gold, the large ones gems.
	/// </summary>
	private int[] value = {300,5,500,5,500,5,500,5,1000,10};
	private bool[] isGem = {false,true,false,true,false,true,false,true,false,true};

	public GameObject[] btnItems;
	public tk2dTextMesh[] numItem;
	public tk2dTextMesh txtValue;
	public GameObject btnChoose;
	public GameObject[] slotItem;
	public GameObject choiceItem;
	public GameObject notification;
	public tk2dTextMesh tmGold;
	public tk2dTextMesh tmGem;
	private int curItem = 1;

	void Start () {
		for (int i = 1; i <= btnItems.Length; i++) {
			showNum(i);
		}
		showSlots();
		selectItem(1);
	}

	private void showNum (int idItem) {
		numItem[idItem-1].gameObject.SetActive(getHaveItem(idItem) > 0);
		numItem[idItem-1].text = "x" + getHaveItem(idItem);
	}

	/// <summary>
	/// Each chosen item's slot shows its icon; an empty slot is hidden.
	/// </summary>
	private void showSlots () {
		int[] chosen = {ControlCreate.idItem1, ControlCreate.idItem2, ControlCreate.idItem3};
		for (int i = 0; i < 3; i++) {
			slotItem[i].SetActive(chosen[i] > 0);
			if (chosen[i] > 0) {
				slotItem[i].GetComponent<tk2dSprite>().SetSprite(btnItems[chosen[i]-1].GetComponent<tk2dSprite>().spriteId);
			}
		}
		btnChoose.SetActive(getHaveItem(curItem) > 0 && !isChosen(curItem));
	}

	private bool isChosen (int idItem) {
		return ControlCreate.idItem1 == idItem || ControlCreate.idItem2 == idItem || ControlCreate.idItem3 == idItem;
	}

	private void selectItem (int idItem) {
		curItem = idItem;
		choiceItem.transform.localPosition = new Vector3(btnItems[curItem-1].transform.localPosition.x, btnItems[curItem-1].transform.localPosition.y, -2);
		txtValue.text = string.Empty + value[curItem-1];
		btnChoose.SetActive(getHaveItem(curItem) > 0 && !isChosen(curItem));
	}

	void touchItem1 () { selectItem(1); }
	void touchItem2 () { selectItem(2); }
	void touchItem3 () { selectItem(3); }
	void touchItem4 () { selectItem(4); }
	void touchItem5 () { selectItem(5); }
	void touchItem6 () { selectItem(6); }
	void touchItem7 () { selectItem(7); }
	void touchItem8 () { selectItem(8); }
	void touchItem9 () { selectItem(9); }
	void touchItem10 () { selectItem(10); }

	/// <summary>
	/// Buys one of the chosen item, paying first; when short, shows the no_money notice and changes
	/// nothing. The count stops at maxHave.
	/// </summary>
	private void touchBuyItem () {
		if (getHaveItem(curItem) >= maxHave) {
			return;
		}
		int money = isGem[curItem-1] ? GameSetting.getGem() : GameSetting.getGold();
		if (money < value[curItem-1]) {
			notification.SetActive(true);
			notification.GetComponent<Notification>().txtNotification.Key = "no_money";
			return;
		}
		SoundManager.Instance.btnClickTouch();
		if (isGem[curItem-1]) {
			GameSetting.setGem(GameSetting.getGem() - value[curItem-1]);
			StartCoroutine(tmGem.GetComponent<EffectGold>().setTien(GameSetting.getGem()));
		} else {
			GameSetting.setGold(GameSetting.getGold() - value[curItem-1]);
			StartCoroutine(tmGold.GetComponent<EffectGold>().setTien(GameSetting.getGold()));
		}
		setHaveItem(curItem, getHaveItem(curItem) + 1);
		showNum(curItem);
		showSlots();
	}

	/// <summary>
	/// Puts the chosen item in the first free slot; with all three full nothing changes.
	/// </summary>
	private void touchChooseItem () {
		SoundManager.Instance.btnClickTouch();
		if (ControlCreate.idItem1 == 0) {
			ControlCreate.idItem1 = curItem;
		} else if (ControlCreate.idItem2 == 0) {
			ControlCreate.idItem2 = curItem;
		} else if (ControlCreate.idItem3 == 0) {
			ControlCreate.idItem3 = curItem;
		}
		showSlots();
	}

	/// <summary>
	/// Tapping a slot takes its item out.
	/// </summary>
	void touchSlot1 () { ControlCreate.idItem1 = 0; showSlots(); }
	void touchSlot2 () { ControlCreate.idItem2 = 0; showSlots(); }
	void touchSlot3 () { ControlCreate.idItem3 = 0; showSlots(); }

	/// <summary>
	/// The key is HAVE_ITEM followed by the id, e.g. "HAVE_ITEM9". Every write is saved at once.
	/// </summary>
	public static int getHaveItem (int idItem) {
		return PlayerPrefs.GetInt(HAVE_ITEM + idItem, 0);
	}

	public static void setHaveItem (int idItem, int number) {
		PlayerPrefs.SetInt(HAVE_ITEM + idItem, number);
		PlayerPrefs.Save();
	}
}
