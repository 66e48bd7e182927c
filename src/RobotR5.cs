/*
 * Controls the Spine skeleton of a robot that can move in beside its target and fire an aimed
 * bullet, for the ControlRobot on the same object. ControlRobot calls the public ske methods,
 * which start clips on track 0 and pass each track back through setTrackSke. A ranged attack1 runs
 * the actionAttack1 coroutine: an optional approach move, an idle reset and flip, the attack clip,
 * a sound, then the shot, aimed by an angle and a direction from the weapon to the enemy target.
 * checkMoveAttack1 marks that coroutine as running so the per-frame check does not end ATTACK1
 * early, and skeHit cancels it.
 */
using UnityEngine;
using System.Collections;

public class RobotR5 : MonoBehaviour {
	
	// Variables
	private SkeletonAnimation skeletonAnimation;
	
	public GameObject objectAttack1;
	public GameObject objectAttack2;
	public GameObject componentDie;
	
	private ControlRobot controlSke;
	
	public AudioClip s_FireBullet, s_StepBullet;
	
	/// <summary>
	/// True from the start of actionAttack1 until just before its sound and shot;
	/// updateTrangThaiSke leaves ATTACK1 alone while it is set.
	/// </summary>
	private bool checkMoveAttack1 = false;
	
	#region Local variable name Animation
	/// <summary>
	/// Clip names; an empty one makes its ske method do nothing, so this robot has no walk, jump,
	/// die or block clip.
	/// </summary>
	private string 	strHit 		= "hit",
					strMove 	= "move",
					strWalk 	= string.Empty,
					strIdle 	= "stand",
					strJump 	= string.Empty,
					strAttack1 	= "attack",
					strAttack2 	= "attack",
					strDie 		= string.Empty,
					strBlock 	= string.Empty,
					strEmpty 	= "<none>";	
	#endregion
	
	#region variable romote weapon
	/// <summary>
	/// Seconds spent on the approach move in actionAttack1, and also the wait before the attack
	/// goes on.
	/// </summary>
	private float timeMoveAttack1 = 1.0f;

	/// <summary>
	/// Only the value 3 makes actionAttack1 move the robot beside its target before firing.
	/// </summary>
	public int indexThongMinh = 1;
	
	#endregion
	
	// Use this for initialization
	void Start () {
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		controlSke = GetComponent<ControlRobot>();
		
		controlSke.setupSke = true;
	}
	
	public void UpdateBones (SkeletonAnimation skeletonAnimation) {
	}

	// Update is called once per frame
	void Update () {
		updateTrangThaiSke();
	}
	
	void updateTrangThaiSke()
	{
		if(skeletonAnimation!=null && controlSke!=null)
		{
			if(controlSke.type_state==ControlRobot.TYPE_STATE_ROBOT.HIT
			&& !skeletonAnimation.state.ToString().Equals(strHit))
			{
				controlSke.robotIdle();
			}
			if(controlSke.type_state==ControlRobot.TYPE_STATE_ROBOT.BLOCK
			&& !skeletonAnimation.state.ToString().Equals(strBlock))
			{
				controlSke.robotIdle();
			}
			// While actionAttack1 is still moving or preparing, the attack clip may not be playing
			// yet, so checkMoveAttack1 keeps this check from idling the robot early.
			if(controlSke.type_state==ControlRobot.TYPE_STATE_ROBOT.ATTACK1
			&& (!checkMoveAttack1 &&!skeletonAnimation.state.ToString().Equals(strAttack1)))
			{
				controlSke.robotIdle();
				if(objectAttack1!=null)
				{
					objectAttack1.SetActive(false);
				}
			}
			if(controlSke.type_state==ControlRobot.TYPE_STATE_ROBOT.ATTACK2
			&& !skeletonAnimation.state.ToString().Equals(strAttack2))
			{
				controlSke.robotIdle();
				if(objectAttack2!=null)
				{
					objectAttack2.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Moves the robot linearly over 1 s to its own x at one unit above the player's y, keeping its
	/// z, and puts ControlRobot in the move state.
	/// </summary>
	private void moveBeforePlayer()
	{
		Vector3 v3New = new Vector3(this.transform.position.x, ControlCreate.player.transform.position.y+1f,controlSke.transform.position.z);
		iTween.MoveTo(controlSke.gameObject, iTween.Hash("position", v3New, "time", 1f, "easetype", iTween.EaseType.linear));
		controlSke.robotMove();
	}
	
	#region Robot State - ske gun
	
	public void skeHit()
	{
		if(!strHit.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strHit, false));
		}
		
		// Stopping coroutines cancels an actionAttack1 still waiting, so its bullet never fires
		// after a hit; what it would have restored is given back.
		StopAllCoroutines();
		checkMoveAttack1 = false;
		controlSke.canCheckFlipSke = true;
		if(objectAttack1!=null && objectAttack1.activeSelf)
		{
			objectAttack1.SetActive(false);
		}
		if(objectAttack2!=null && objectAttack2.activeSelf)
		{
			objectAttack2.SetActive(false);
		}
	}
	
	public void skeMove()
	{
		if(!strMove.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strMove, true));
		}
	}
	
	public void skeJump()
	{
		if(!strJump.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strJump, false));
		}
		
	}
	
	public void skeDie()
	{
		// Stops a pending actionAttack1 so no bullet fires from a dead robot; unlike RobotR4, the
		// weapons are left as they are.
		StopAllCoroutines();
		
		if(!strDie.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strDie, false));
		}
		
		// Spawns the death object at this position under the same parent and deactivates the
		// robot; without one the robot stays active.
		if(componentDie !=null)
		{
			GameObject obj = Instantiate(componentDie) as GameObject;
			obj.transform.position = transform.position;
			obj.SetActive(true);
			obj.transform.parent = transform.parent;
			
			gameObject.SetActive(false);
		}
	}
	
	public void skeAttack1()
	{
		if(objectAttack1!=null)
		{
			InfoWeapon infoWeapon = objectAttack1.GetComponent<InfoWeapon>();
			
			// A BAN_XA weapon leaves both the clip and the shot to actionAttack1; a STRIKE weapon
			// is shown at once together with the attack clip.
			if(infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA)
			{
				StartCoroutine(actionAttack1(infoWeapon));
	        }
			else if(infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.STRIKE)
			{
				objectAttack1.SetActive(true);
				if(!strAttack1.Equals(string.Empty))
				{
					controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack1, false));
				}
			}
			// The bullet is fired only after the coroutine's waits, so this damage is already in
			// place when the shot goes out.
			infoWeapon.indexDam = controlSke.damAttack1;
		}
	}

	float changeGocBan(float kc2Object, float kcDoCao2Object)
	{
		// Angle in degrees of the vector (kc2Object, kcDoCao2Object) from the x axis, in
		// -180..180; for example (3, 3) gives 45 and (-3, 3) gives 135.
		float gocBan = Mathf.Atan2(kcDoCao2Object, kc2Object) * Mathf.Rad2Deg;
		return gocBan;
	}

	private IEnumerator actionAttack1(InfoWeapon infoWeapon)
	{
		checkMoveAttack1 = true;
		if(indexThongMinh == 3)
		{
			float indexRd = Random.Range(0, 10) / 10.0f;
	        // Random.Range with ints returns 0..9, so the goal is 6 units right of the enemy and
	        // 0.1 to 1.0 units above it.
	        Vector3 v3New = new Vector3(controlSke.enemyTarget.transform.position.x+6f, controlSke.enemyTarget.transform.position.y+0.1f+indexRd,controlSke.enemyTarget.transform.position.z);
			iTween.MoveTo(controlSke.gameObject, iTween.Hash("position", v3New, "time", timeMoveAttack1, "easetype", iTween.EaseType.linear));
			
			// Flip checks are off and flipX is forced on during the move; both are handed back to
			// ControlRobot before the attack clip.
			controlSke.canCheckFlipSke = false;
			skeletonAnimation.skeleton.flipX = true;
			controlSke.robotMove();
			yield return new WaitForSeconds(timeMoveAttack1);
		}
		if(!strAttack1.Equals(string.Empty))
		{
			// Setting the idle clip, resetting to the setup pose and updating at once clears the
			// movement pose before robotFlip runs.
			skeletonAnimation.state.SetAnimation(0, strIdle, false);
			skeletonAnimation.skeleton.SetToSetupPose();
			skeletonAnimation.Update();
			
			
			controlSke.canCheckFlipSke = true;
			
			controlSke.robotFlip();

			// Short pause between the flip and the attack clip.
			yield return new WaitForSeconds(0.2f);
			
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack1, false));
			skeletonAnimation.skeleton.SetToSetupPose();
			skeletonAnimation.Update();
		}
		// Cleared before the last wait, so from here updateTrangThaiSke may end ATTACK1 once the
		// attack clip is no longer current.
		checkMoveAttack1 = false;
		if(s_FireBullet!=null)
		{
			audio.clip = s_FireBullet;
			audio.loop = false;
			audio.Play();
		}
		
		yield return new WaitForSeconds(0.2f);
		//fire bullet
		objectAttack1.SetActive(true);
		infoWeapon.skeMain = this.gameObject;
		
		if(controlSke.enemyTarget!=null)
		{
			// Arguments are weapon minus target, so goc is the direction from the target to the
			// weapon.
			float goc = changeGocBan(objectAttack1.transform.position.x-controlSke.enemyTarget.transform.position.x, objectAttack1.transform.position.y-controlSke.enemyTarget.transform.position.y);
			// Aims at a point half a unit left of the target's x.
			float xDir = (objectAttack1.transform.position.x) - (controlSke.enemyTarget.transform.position.x -0.5f);
			float yDir =  objectAttack1.transform.position.y - (controlSke.enemyTarget.transform.position.y);

			float tileX = 0f;
			float tileY = 0f;
			
			// The zero cases avoid dividing by zero. Otherwise the larger component becomes 1 or
			// -1 by its sign. Example: xDir 6.5, yDir 2 gives (1, 0.31), passed as (-1, -0.31).
			if(xDir==0 )
			{
				tileX = 0;
				tileY = Mathf.Sign(yDir);
			}
			else if(yDir==0)
			{
				tileX =Mathf.Sign(xDir);
				tileY =0;
			}
			else if(Mathf.Abs(xDir)>Mathf.Abs(yDir))
			{
				tileY = yDir/Mathf.Abs(xDir);
				tileX = Mathf.Sign(xDir);
			}
			else
			{
				tileX = xDir/Mathf.Abs(yDir);
				tileY = Mathf.Sign(yDir);
			}
			// The signs are negated so the direction points from the weapon toward the target.
			infoWeapon.AttackWeapon(goc, -tileX, -tileY);
		}
	}
	
	public void skeAttack2()
	{
		if(objectAttack2!=null)
		{
			objectAttack2.SetActive(true);
			InfoWeapon infoWeapon = objectAttack2.GetComponent<InfoWeapon>();
			infoWeapon.indexDam = controlSke.damAttack2;
		}
		
		if(!strAttack2.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack2, false));
		}
	}
	
	public void skeBlock()
	{
		if(!strBlock.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strBlock, false));
		}
	}
	
	public void skeIdle()
	{
		if(!strIdle.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strIdle, true));
		}
	}
	
	#endregion
	
	#region function riel ske
	
	public void skeFlip()
	{
		if(skeletonAnimation!=null)
		{
			// flipX is the inverse of checkFlip here, while RobotR4 copies it unchanged.
			skeletonAnimation.skeleton.flipX = !controlSke.checkFlip;
		}
	}
	
	#endregion
	
}
