using UnityEngine;

/// <summary>
/// On a weapon: midGame is where its hit effect goes.
/// </summary>
public class DiemEffectVaCham : MonoBehaviour {
	public Transform midGame;
}
