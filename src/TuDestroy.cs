/*
 * Destroys its own GameObject after timeDestroy seconds of frame time, counted down from Start.
 */
using UnityEngine;

public class TuDestroy : MonoBehaviour {

	public float timeDestroy = 2;
	private float countTimeDestroy = 2;

	void Start () {
		countTimeDestroy = timeDestroy;
	}
		
	void Update () {
		if(countTimeDestroy > 0)
		{
			countTimeDestroy -= Time.deltaTime;
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
