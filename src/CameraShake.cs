using UnityEngine;

/// <summary>
/// On the level's camera: shakes it when a bomb goes off.
/// </summary>
public class CameraShake : MonoBehaviour {
	public void Shake () {
	}
}
