using UnityEngine;

/// <summary>
/// On a projectile that hits enemies.
/// </summary>
public class CompponenRobot : MonoBehaviour {
	public void taoLucMoi () {
	}
}
