using UnityEngine;

/// <summary>
/// On a projectile that bounces off the first enemy it hits: taoLucMoi stops it and throws it back
/// with lucMoi.
/// </summary>
public class CompponenRobot : MonoBehaviour {
	public Vector3 lucMoi = new Vector3(-200, 300, 0);

	public void taoLucMoi () {
		rigidbody.velocity = Vector3.zero;
		rigidbody.AddForce(lucMoi);
	}
}
