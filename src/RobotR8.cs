/*
 * Drives the Spine skeleton of one robot enemy for a ControlRobot on the same object. ControlRobot
 * calls the public ske methods, and each one plays a track 0 animation and passes the new entry
 * back through setTrackSke. Every frame, updateTrangThaiSke compares the robot's state with the
 * animation state. Once they no longer match, it returns the robot to idle and hides the attack
 * object. A ranged attack1 runs as a coroutine that may first reposition the robot, turns it
 * toward its target, waits, and then activates and aims the weapon. Start must run before any ske
 * method, since it fetches both components.
 */
using UnityEngine;
using System.Collections;

public class RobotR8 : MonoBehaviour {
	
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
	
	/// <summary>
	/// True from the start of actionAttack1 until just before its shot, so the ATTACK1 check in
	/// updateTrangThaiSke does not idle the robot while it moves and winds up.
	/// </summary>
	bool checkMoveAttack1 = false;
	/// <summary>
	/// Seconds the repositioning tween in actionAttack1 takes, and also how long the coroutine
	/// waits for it.
	/// </summary>
	float timeMoveAttack1 = 1f;
	
	/// <summary>
	/// Below 3, Start tweens the robot to the player's height; at exactly 3, each ranged attack1
	/// first moves the robot beside its target.
	/// </summary>
	public int indexThongMinh = 1;
	// Use this for initialization
	void Start () {
		skeletonAnimation = GetComponent<SkeletonAnimation> ();
		controlSke = GetComponent<ControlRobot>();
		controlSke.setupSke = true;
		
		if(indexThongMinh < 3){
			moveBeforePlayer();
		}
	}
	
	public void UpdateBones (SkeletonAnimation skeletonAnimation) {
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
			
			if((controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK1) && !checkMoveAttack1 && !skeletonAnimation.state.ToString().Equals(strAttack1)){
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
	
	void moveBeforePlayer(){
		// Keeps x and z and aims for one unit above ControlCreate.player; controlSke sits on this
		// same object, so its z is this robot's z.
		Vector3 vNew = new Vector3(transform.position.x, ControlCreate.player.transform.position.y + 1, controlSke.transform.position.z);
		
		iTween.MoveTo(controlSke.gameObject, iTween.Hash("position", vNew, "time", 1f, "easetype",iTween.EaseType.linear));
		
		// Called after the one second linear tween is started, so the move animation plays during
		// the slide.
		controlSke.robotMove();
	}
	
	public void skeHit(){
		// The hit animation plays once, not looped, and the cleanup below runs even when the hit
		// name is empty.
		if(!strHit.Equals("")){	
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation (0, strHit, false));
		}
		
		// Stopping coroutines cancels a pending actionAttack1, so its delayed shot is not fired
		// after the hit; what it would have restored is given back.
		StopAllCoroutines();
		checkMoveAttack1 = false;
		controlSke.canCheckFlipSke = true;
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
		// Stopping coroutines first keeps a pending actionAttack1 from activating the weapon after
		// death.
		StopAllCoroutines();
		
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
			
			// A ranged weapon fires from actionAttack1 after its delays. The other handled type is
			// shown at once with the attack animation, and any other type only gets its damage.
			if(infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA){
				StartCoroutine(actionAttack1(infoWeapon));
			}else if(infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.ATTACK_GAN_MAU){
				objectAttack1.SetActive(true);
				
				if(!strAttack1.Equals("")){
					controlSke.setTrackSke(skeletonAnimation.state.SetAnimation (0, strAttack1, false));
				}
				
			}
			
			// This runs as soon as StartCoroutine returns, while the coroutine is still waiting,
			// so the damage is set before the ranged weapon is activated.
			infoWeapon.indexDam = controlSke.damAttack1;
		}
	}
	
	/// <summary>
	/// Angle in degrees of the vector (kc2Object, kcDoCao2Object) from the positive x axis, between
	/// -180 and 180; for example, (-3, 3) gives 135.
	/// </summary>
	float changeGocBan(float kc2Object, float kcDoCao2Object){
		float rs = Mathf.Atan2(kcDoCao2Object, kc2Object)*Mathf.Rad2Deg;
		
		return rs;
	}
	
	IEnumerator actionAttack1(InfoWeapon infoWeapon){
		checkMoveAttack1 = true;	
		
		if(indexThongMinh == 3){
			// Random.Range with int bounds excludes 10, so indexRd is 0.0 to 0.9 and the robot
			// lands 0.1 to 1.0 above the target and six units to its right.
			float indexRd = Random.Range(0, 10)/10f;
			
			Vector3 v3New = new Vector3(controlSke.enemyTarget.transform.position.x + 6, controlSke.enemyTarget.transform.position.y + 0.1f + indexRd, controlSke.enemyTarget.transform.position.z);
			
			iTween.MoveTo(controlSke.gameObject, iTween.Hash("position", v3New, "time", timeMoveAttack1, "easetype",iTween.EaseType.linear));
			controlSke.canCheckFlipSke = false;
			// Flip checks stay off during the slide, so the robot keeps this facing while it
			// moves.
			skeletonAnimation.skeleton.flipX = true;
			controlSke.robotMove();
			
			yield return new WaitForSeconds(timeMoveAttack1);
		}
		
		if(!strAttack1.Equals("")){			
			// Forcing the idle pose and applying it at once clears the moving pose before
			// robotFlip turns the robot toward its target.
			skeletonAnimation.state.SetAnimation (0, strIdle, false);
			skeletonAnimation.skeleton.SetToSetupPose();
			skeletonAnimation.Update();
			
			controlSke.canCheckFlipSke = true;
			controlSke.robotFlip();
			
			yield return new WaitForSeconds(0.2f);
			
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation (0, strAttack1, false));
			skeletonAnimation.skeleton.SetToSetupPose();
			skeletonAnimation.Update();
		}
		
		// Cleared before the shot delay, so from here on the per-frame ATTACK1 check can idle the
		// robot again.
		checkMoveAttack1 = false;
		
		if(s_FireBullet != null){
			audio.clip = s_FireBullet;
			audio.loop = false;
			audio.Play();
		}
		
		
		yield return new WaitForSeconds(0.2f);
		
		objectAttack1.SetActive(true);
		
		infoWeapon.skeMain = gameObject;
		
		// The angle is measured to the target itself, while the direction below is measured to a
		// point 0.5 left of it.
		if(controlSke.enemyTarget != null){
			float goc = changeGocBan(objectAttack1.transform.position.x - controlSke.enemyTarget.transform.position.x,
				objectAttack1.transform.position.y - controlSke.enemyTarget.transform.position.y);
			
			float xDir = objectAttack1.transform.position.x - (controlSke.enemyTarget.transform.position.x - 0.5f);
			float yDir = objectAttack1.transform.position.y - (controlSke.enemyTarget.transform.position.y);
			
			// The vector from the aim point to the weapon is scaled so that its larger component
			// has magnitude 1, and the negation then points it from the weapon to the target. For
			// example, weapon (10, 2) and target (4.5, 0) give xDir 6 and yDir 2, so tileX is 1,
			// tileY is 0.333, and AttackWeapon gets (-1, -0.333).
			float tileX=0;
			float tileY=0;
			if(xDir == 0){
				tileX = 0;tileY = Mathf.Sign(yDir);
			}else if(yDir == 0){
				tileX = Mathf.Sign(xDir);tileY=0;
			}else if(Mathf.Abs(xDir)>Mathf.Abs(yDir)){
				tileY = yDir/Mathf.Abs(xDir);tileX = Mathf.Sign(xDir);
			}else{
				tileX = xDir/Mathf.Abs(yDir);tileY = Mathf.Sign(yDir);
			}
			
			infoWeapon.AttackWeapon(goc, -tileX, -tileY);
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
