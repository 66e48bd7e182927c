using UnityEngine;
using System.Collections;

/// <summary>
/// The player's shadow trail: shown for timeBong seconds when a dash attack starts, hidden at once
/// when the player is hit.
/// </summary>
public class LandBac : MonoBehaviour {
	public GameObject objectBong;
	public float timeBong = 0.3f;

	public void setupBong () {
		StopCoroutine("showBong");
		StartCoroutine("showBong");
	}

	IEnumerator showBong () {
		objectBong.SetActive(true);
		yield return new WaitForSeconds(timeBong);
		objectBong.SetActive(false);
	}

	public void stopBong () {
		StopCoroutine("showBong");
		objectBong.SetActive(false);
	}
}
