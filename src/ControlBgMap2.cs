using UnityEngine;

/// <summary>
/// The background of map 2.
/// </summary>
public class ControlBgMap2 : MonoBehaviour {
	public void playMusic () {
	}
}
