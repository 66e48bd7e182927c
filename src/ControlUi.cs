using UnityEngine;

/// <summary>
/// The level's HUD. Coins and items fly to its position.
/// </summary>
public class ControlUi : MonoBehaviour {
	private static ControlUi instance;
	public static ControlUi Instance { get { return instance; } }

	void Awake () {
		instance = this;
	}

	public void setHP (int hp) {
	}
}
