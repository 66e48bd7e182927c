using UnityEngine;

/// <summary>
/// The level's HUD: the player's health, the coins picked up and the quest's progress. Coins and
/// items fly to its position.
/// </summary>
public class ControlUi : MonoBehaviour {
	public GameObject barHp;
	public tk2dTextMesh txtHp;
	public tk2dTextMesh txtCoin;
	public tk2dTextMesh txtQuest;
	private static ControlUi instance;
	public static ControlUi Instance { get { return instance; } }

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// The bar is as long as the share of full health left.
	/// </summary>
	public void setHP (int hp) {
		int fullHp = ControlCreate.player.GetComponent<ControlPlayer>().fullHp;
		float tile = hp <= 0 ? 0 : (float)hp / fullHp;
		barHp.transform.localScale = new Vector3(tile, 1, 1);
		txtHp.text = hp + "/" + fullHp;
	}

	public void setCoin (int coin) {
		txtCoin.text = string.Empty + coin;
	}

	public void setQuest (string quest) {
		txtQuest.text = quest;
	}
}
