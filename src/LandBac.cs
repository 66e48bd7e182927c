using UnityEngine;

/// <summary>
/// The player's shadow.
/// </summary>
public class LandBac : MonoBehaviour {
	public void setupBong () {
	}

	public void stopBong () {
	}
}
