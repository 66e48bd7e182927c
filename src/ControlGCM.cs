using UnityEngine;

public class ControlGCM : MonoBehaviour {
	static AndroidJavaClass jc;
	static AndroidJavaObject jo;
	private static ControlGCM instance;
	void Awake() {
		if (instance != null) {
			Destroy(instance.gameObject);
		}
		instance = this;
	}
	// Use this for initialization
	void Start () {
		if( Application.platform == RuntimePlatform.Android ) {
#if !UNITY_EDITOR && UNITY_ANDROID
			jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
#endif
		}

	}
	
	// Update is called once per frame
	void Update () {
	}
	public static ControlGCM Instance { get { return instance; } }
	public void registerGCM(){
		if (Application.platform == RuntimePlatform.Android){
#if !UNITY_EDITOR && UNITY_ANDROID
			jo.Call("beginUserInitiatedSignIn");
#endif
		}
	}
}
