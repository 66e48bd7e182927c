using UnityEngine;

/// <summary>
/// The shop's item tab.
/// </summary>
public class ControlItem : MonoBehaviour {
	public static int getHaveItem (int idItem) {
		return 0;
	}

	public static void setHaveItem (int idItem, int number) {
	}
}
