using UnityEngine;

/// <summary>
/// On the player: whether a collider touches its right side or its underside.
/// </summary>
public class BoxRaycasting : MonoBehaviour {
	public bool collisionRight;
	public bool collisionDown;
}
