using UnityEngine;

/// <summary>
/// On the player: whether a solid collider touches its right side (at its middle or near its
/// feet) or its underside, within khoangCach.
/// </summary>
public class BoxRaycasting : MonoBehaviour {
	public bool collisionRight;
	public bool collisionDown;
	public float khoangCach = 0.1f;

	void FixedUpdate () {
		CapsuleCollider capsule = GetComponent<CapsuleCollider>();
		Vector3 center = transform.position + capsule.center;
		Vector3 foot = new Vector3(center.x, center.y - capsule.height / 2 + 0.2f, center.z);
		collisionRight = Physics.Raycast(center, Vector3.right, capsule.radius + khoangCach) || Physics.Raycast(foot, Vector3.right, capsule.radius + khoangCach);
		collisionDown = Physics.Raycast(center, Vector3.down, capsule.height / 2 + khoangCach);
	}
}
