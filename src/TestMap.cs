using UnityEngine;

public class TestMap : MonoBehaviour {
	SkeletonAnimation skeletonAnimation;
	// Use this for initialization
	void Start () {
		skeletonAnimation = GetComponent<SkeletonAnimation>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Plays "death" once, then queues "idle" looping after it.
	/// </summary>
	public void TestOnDown(){
		skeletonAnimation.state.SetAnimation (0, "death", false);
		skeletonAnimation.state.AddAnimation (0, "idle", true, 0);
	}
}
