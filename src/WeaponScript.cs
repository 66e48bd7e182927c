using UnityEngine;

public class WeaponScript : MonoBehaviour {

	// Prefab of the shot
	public Transform shotPrefab;
	
	// Cooldown in seconds between two shots
	private float shotCooldown;

	// Rate of shooting at once
	public float shootingRate;

	public bool canAttack {
		get {
			return shotCooldown <= 0f;
		}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Counts down only while positive, so the cooldown may end slightly below zero, which
		// canAttack still treats as ready.
		if (shotCooldown > 0)
			shotCooldown -= Time.deltaTime;
	}
	public void Attack(bool isEnemy){
		if (canAttack) {
		}
	}
}
