using UnityEngine;

/// <summary>
/// The shop's upgrade tab.
/// </summary>
public class ControlUpgrade : MonoBehaviour {
	/// <summary>
	/// The saved level of a hero's part: items 1 to 4 are head, body, hand and leg.
	/// </summary>
	public static int getUpgradeItem (int idItem, int idHero) {
		return 0;
	}

	public void checkHero () {
	}

	public void resetBar () {
	}

	public void nextBar () {
	}
}
