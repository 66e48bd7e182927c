using UnityEngine;

/// <summary>
/// The level's background. speed is the player's run speed, set by ControlPlayer.
/// </summary>
public class ControlBg : MonoBehaviour {
	public static float speed;

	public void playMusic () {
	}
}
