using UnityEngine;

/// <summary>
/// Holds an id and a SHOP string, and has no behaviour of its own.
/// </summary>
public class ReadLanguge : MonoBehaviour {
	public int id;
	public string SHOP = string.Empty;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
