using UnityEngine;

/// <summary>
/// The level's pause popup. isTutorial keeps it closed during the in-level tutorial.
/// </summary>
public class PausePopup : MonoBehaviour {
	public bool isTutorial;
}
