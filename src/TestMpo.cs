/*
 * Passes a trigger hit on to another object: when a collider whose MoTaVatThe type is AttackPlayer
 * enters, the configured method name is sent to sendMessageTarget.
 */
using UnityEngine;
public class TestMpo : MonoBehaviour {
	public GameObject sendMessageTarget;
	public string SendMessageOnDownMethodName	= string.Empty;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void DoSendMessage(string methodName)
	{
		// Does nothing when no target is set or the method name is empty, which is its default.
		if (sendMessageTarget != null && methodName.Length > 0)
			sendMessageTarget.SendMessage(methodName);
	}
	void OnTriggerEnter(Collider col){
		MoTaVatThe moTaVatThe = col.gameObject.GetComponent<MoTaVatThe>();
		if (moTaVatThe != null){
			if (moTaVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.AttackPlayer){
				Debug.Log("SendMessageOnDownMethodName " + SendMessageOnDownMethodName);
				DoSendMessage(SendMessageOnDownMethodName);
			}
		}
	}

}
