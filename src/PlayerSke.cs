using UnityEngine;

/// <summary>
/// The hero's (and a vehicle's) animation receiver, the sendMessageTarget of its ControlPlayer:
/// each message plays that state's clip on track 0 and hands the TrackEntry back to setTrackSke,
/// attacks with checkAttack so that speedAttack applies. ControlPlayer ends an attack or a hit
/// when its clip is over.
/// </summary>
public class PlayerSke : MonoBehaviour {
	private SkeletonAnimation skeletonAnimation;
	private ControlPlayer controlPlayer;
	
	//Gán các string dùng: đánh thẳng theo combo 1, 2
	private string strAttack1 = "attack1";
	private string strAttack2 = "attack2";
	private string strJump = "jump";
	private string strRun = "run";
	private string strHit = "hit";
	private string strBlock = "block";
	
	void Awake () {
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		controlPlayer = GetComponent<ControlPlayer>();
	}
	
	public void skeAttackDamThang()
	{
		controlPlayer.setTrackSke(skeletonAnimation.state.SetAnimation(0, controlPlayer.indexCombo == 1 ? strAttack1 : strAttack2, false), true);
	}
	
	public void skeAttackDamLen()
	{
		controlPlayer.setTrackSke(skeletonAnimation.state.SetAnimation(0, strJump, false), false);
	}
	
	public void skeMove()
	{
		controlPlayer.setTrackSke(skeletonAnimation.state.SetAnimation(0, strRun, true), false);
	}
	
	public void skeHit()
	{
		controlPlayer.setTrackSke(skeletonAnimation.state.SetAnimation(0, strHit, false), false);
	}
	
	public void skeBlock()
	{
		controlPlayer.setTrackSke(skeletonAnimation.state.SetAnimation(0, strBlock, false), false);
	}
}
