/*
 * Drives the Spine skeleton of a robot enemy for a ControlRobot on the same object, which calls
 * the public ske methods. Each of those methods plays a track 0 animation and passes the entry to
 * setTrackSke. Every frame, the robot's state is compared with the animation state, and the robot
 * returns to idle, with its attack objects hidden, once they no longer match. A ranged attack1
 * fires at once, and the other handled weapon type is shown for half a second by a coroutine.
 * Start must run before any ske method, since it fetches both components.
 */
using UnityEngine;
using System.Collections;

public class RobotS01 : MonoBehaviour {
	
	SkeletonAnimation skeletonAnimation;
	public GameObject objectAttack1;
	public GameObject objectAttack2;
	ControlRobot controlSke;
	
	public GameObject componentDie;
	
	/// <summary>
	/// Animation names for track 0; an empty name makes the matching ske method skip its animation
	/// call.
	/// </summary>
	string strHit = "hit";
	string strMove = "move";
	string strWalk = "walk";
	string strIdle = "stand";
	string strJump = "";
	
	string strAttack1 = "attack";
	string strAttack2 = "attack";
	
	string strDie = "";
	string strBlock = "";
	
	string strEmpty = "<none>";
	// Use this for initialization
	void Start () {
		skeletonAnimation = GetComponent<SkeletonAnimation> ();
		controlSke = GetComponent<ControlRobot>();
		controlSke.setupSke = true;
	}
	
	// Update is called once per frame
	void Update () {		
		updateTrangThaiSke();
	}
	
	void updateTrangThaiSke(){		
		if(skeletonAnimation != null && controlSke != null){	
			// Each block returns the robot to idle when its state names an action but the
			// animation state no longer reads as that action's name; for attacks it also hides the
			// weapon.
			if((controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.HIT) && !skeletonAnimation.state.ToString().Equals(strHit)){
				controlSke.robotIdle();
			}
			
			if((controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.BLOCK) && !skeletonAnimation.state.ToString().Equals(strBlock)){
				controlSke.robotIdle();
			}
			
			if((controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK1) && !skeletonAnimation.state.ToString().Equals(strAttack1)){
				controlSke.robotIdle();
				
				if(objectAttack1 != null){
					objectAttack1.SetActive(false);
				}
			}
			
			if((controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK2) && !skeletonAnimation.state.ToString().Equals(strAttack2)){
				controlSke.robotIdle();
				
				if(objectAttack2 != null){
					objectAttack2.SetActive(false);
				}
			}
		}
	}
	
	public void skeHit(){
		if(!strHit.Equals("")){	
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation (0, strHit, false));
		}
		
		// Stopping coroutines cancels setupAttack1 before its own hiding step runs, so attack1 is
		// hidden here instead.
		StopAllCoroutines();
		if(objectAttack1 != null && objectAttack1.activeSelf){
			objectAttack1.SetActive(false);
		}
		
		if(objectAttack2 != null && objectAttack2.activeSelf){
			objectAttack2.SetActive(false);
		}
	}
	
	public void skeMove(){
		if(!strMove.Equals("")){
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation (0, strMove, true));
		}
	}
	
	public void skeJump(){
		if(!strJump.Equals("")){
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation (0, strJump, false));
		}
	}
	
	public void skeDie(){
		StopAllCoroutines();
		
		// The death sound plays even when no componentDie is set.
		SoundManager.Instance.enemyDie();
		if(!strDie.Equals("")){
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation (0, strDie, false));
		}
		
		// Without componentDie the robot stays active; with it, a copy is placed at the robot's
		// position under the same parent, and the robot is switched off.
		if(componentDie != null){
			GameObject gNew = Instantiate(componentDie) as GameObject;
			
			
			gNew.transform.position = transform.position;
			gNew.SetActive(true);
			gNew.transform.parent = transform.parent;
			
			
			gameObject.SetActive(false);
		}
	}
	
	public void skeAttack1(){
		if(objectAttack1 != null){
			InfoWeapon infoWeapon = objectAttack1.GetComponent<InfoWeapon>();
			
			if(infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA){
				// A ranged weapon is activated, given this robot as owner and fired in the same
				// call, with no delay.
				objectAttack1.SetActive(true);
				
				infoWeapon.skeMain = gameObject;
				infoWeapon.AttackWeapon();
				
			}else if(infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.ATTACK_GAN_MAU){
				StartCoroutine(setupAttack1());
			}
			
			infoWeapon.indexDam = controlSke.damAttack1;
		}
		
		if(!strAttack1.Equals("")){
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation (0, strAttack1, false));
		}
	}
	
	/// <summary>
	/// Shows attack1 for 0.5 seconds; the per-frame ATTACK1 check or skeHit can hide it sooner.
	/// </summary>
	IEnumerator setupAttack1(){
		objectAttack1.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		objectAttack1.SetActive(false);
	}
	
	public void skeAttack2(){
		if(objectAttack2 != null){
			objectAttack2.SetActive(true);
			
			InfoWeapon infoWeapon = objectAttack2.GetComponent<InfoWeapon>();
			infoWeapon.indexDam = controlSke.damAttack2;
		}
		
		if(!strAttack2.Equals("")){
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation (0, strAttack2, false));
		}
	}
	
	public void skeBlock(){
		if(!strBlock.Equals("")){
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation (0, strBlock, false));
		}
	}
	
	public void skeIdle(){
		if(!strIdle.Equals("")){
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation (0, strIdle, true));
		}
	}
	
	public void skeFlip(){
		if(skeletonAnimation != null){
			skeletonAnimation.skeleton.flipX = !controlSke.checkFlip;
		}
	}
}
