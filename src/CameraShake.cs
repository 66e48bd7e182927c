using UnityEngine;

/// <summary>
/// On the level's camera: Shake moves it about by up to doRung for timeRung seconds, on top of
/// where the player puts it.
/// </summary>
public class CameraShake : MonoBehaviour {
	public float timeRung = 0.3f;
	public float doRung = 0.1f;
	private float countTimeRung;
	private Vector3 lech;

	public void Shake () {
		countTimeRung = timeRung;
	}

	void LateUpdate () {
		transform.position = transform.position - lech;
		lech = Vector3.zero;
		if (countTimeRung > 0) {
			countTimeRung -= Time.deltaTime;
			lech = new Vector3(Random.Range(-doRung, doRung), Random.Range(-doRung, doRung), 0);
			transform.position = transform.position + lech;
		}
	}
}
