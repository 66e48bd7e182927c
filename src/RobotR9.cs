/*
 * Drives the Spine skeleton of a robot enemy for a ControlRobot on the same object, which calls
 * the public ske methods. Each of those methods plays a track 0 animation and passes the entry to
 * setTrackSke. Every frame, the robot's state is compared with the animation state, and the robot
 * returns to idle, with its attack object hidden, once they no longer match. A ranged attack1
 * plays its sound, waits 0.2 seconds and then activates and fires the weapon from a coroutine,
 * while the attack animation starts at once. Start must run before any ske method, since it
 * fetches both components.
 */
using UnityEngine;
using System.Collections;

public class RobotR9 : MonoBehaviour {
	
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
	string strWalk = "";
	string strIdle = "stand";
	string strJump = "";
	
	string strAttack1 = "attack";
	string strAttack2 = "attack";
	
	string strDie = "";
	string strBlock = "";
	
	string strEmpty = "<none>";
	
	//sound
	public AudioClip s_FireBullet;
	public AudioClip s_StepBullet;
	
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
		// Coroutines are stopped and weapons hidden before the hit animation starts, so a queued
		// shot from actionAttack1 never fires after the hit.
		StopAllCoroutines();
		if(objectAttack1 != null && objectAttack1.activeSelf){
			objectAttack1.SetActive(false);
		}
		
		if(objectAttack2 != null && objectAttack2.activeSelf){
			objectAttack2.SetActive(false);
		}
		
		if(!strHit.Equals("")){	
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation (0, strHit, false));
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
		
		// An active attack2 object is destroyed rather than hidden, so it no longer exists for any
		// later call.
		SoundManager.Instance.enemyDie();
		if(objectAttack2 != null && objectAttack2.activeSelf){
			Destroy(objectAttack2);
		}
		
		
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
	
	/// <summary>
	/// The fire sound starts first and leads the weapon's activation by 0.2 seconds; skeHit and
	/// skeDie cancel the shot if they run during that wait.
	/// </summary>
	IEnumerator actionAttack1(InfoWeapon infoWeapon){
		if(s_FireBullet != null){
			audio.clip = s_FireBullet;
			audio.loop = false;
			audio.Play();
		}
		
		yield return new WaitForSeconds(0.2f);
		
		objectAttack1.SetActive(true);
		
		infoWeapon.skeMain = gameObject;
		infoWeapon.AttackWeapon();
	}
	
	public void skeAttack1(){
		if(objectAttack1 != null){
			InfoWeapon infoWeapon = objectAttack1.GetComponent<InfoWeapon>();
			
			// Damage is set after StartCoroutine returns, still inside the 0.2 second wait, so the
			// weapon has it before it is activated.
			if(infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA){
				
				StartCoroutine(actionAttack1(infoWeapon));
				
			}else if(infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.ATTACK_GAN_MAU){
				objectAttack1.SetActive(true);
			}
			
			infoWeapon.indexDam = controlSke.damAttack1;
		}
		
		// Unlike the weapon branches, the attack animation plays even with no attack1 object or
		// with an unhandled weapon type.
		if(!strAttack1.Equals("")){
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation (0, strAttack1, false));
		}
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
