/*
 * Holds a static music value, 1 by default, shared without needing an instance.
 */
using UnityEngine;

public class Config : MonoBehaviour {
	public static int music = 1;
	void Start () {
	
	}

	void Update () {
	
	}
}
