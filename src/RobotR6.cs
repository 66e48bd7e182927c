/*
 * Controls the Spine skeleton of a shooting robot with no move clip, for the ControlRobot on the
 * same object. ControlRobot calls the public ske methods, which start clips on track 0 and hand
 * each track back through setTrackSke. A ranged attack1 plays the attack clip at once and fires
 * the bullet from the actionAttack1 coroutine after a sound and a 0.2 s delay. Each frame
 * updateTrangThaiSke returns a hit, block or attack state to idle when its clip stops being
 * current, and skeHit and skeDie stop any shot still pending.
 */
using UnityEngine;
using System.Collections;

public class RobotR6 : MonoBehaviour {
	
	// Variables
	private SkeletonAnimation skeletonAnimation;
	
	public GameObject objectAttack1;
	public GameObject objectAttack2;
	public GameObject componentDie;
	
	private ControlRobot controlSke;
	
	public AudioClip s_FireBullet, s_StepBullet;
	
	#region Local variable name Animation
	/// <summary>
	/// Only hit, stand and attack are named; with strMove empty, skeMove leaves the current clip
	/// playing.
	/// </summary>
	private string 	strHit 		= "hit",
					strMove 	= string.Empty,
					strWalk 	= string.Empty,
					strIdle 	= "stand",
					strJump 	= string.Empty,
					strAttack1 	= "attack",
					strAttack2 	= "attack",
					strDie 		= string.Empty,
					strBlock 	= string.Empty,
					strEmpty 	= "<none>";	
	#endregion
	
	// Use this for initialization
	void Start () {
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		// Both components must be on this same object; Start then raises setupSke on ControlRobot.
		controlSke = GetComponent<ControlRobot>();
		
		controlSke.setupSke = true;
	}
	
	// Update is called once per frame
	void Update () {
		updateTrangThaiSke();
	}
	
	void updateTrangThaiSke()
	{
		if(skeletonAnimation!=null && controlSke!=null)
		{
			// A state whose clip has stopped being current is ended by robotIdle, and the matching
			// attack weapon is hidden at the same time.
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
			if(controlSke.type_state==ControlRobot.TYPE_STATE_ROBOT.ATTACK1
			&& !skeletonAnimation.state.ToString().Equals(strAttack1))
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
	#region Robot State

	public void skeHit()
	{
		// Cancels an actionAttack1 still in its 0.2 s wait, so a hit robot never fires that bullet.
		// Active weapons are then hidden.
		StopAllCoroutines();

		if(objectAttack1!=null && objectAttack1.activeSelf)
		{
			objectAttack1.SetActive(false);
		}
		if(objectAttack2!=null && objectAttack2.activeSelf)
		{
			objectAttack2.SetActive(false);
		}
		
		if(!strHit.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strHit, false));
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
		// Stops a shot still waiting in actionAttack1 before the robot is removed.
		StopAllCoroutines();
		
		// The death sound plays whether or not a death object is spawned below.
		SoundManager.Instance.enemyDie();
		
		// Only an active second weapon is destroyed here; the first is left as it is.
		if(objectAttack2!=null && objectAttack2.activeSelf)
		{
			Destroy(objectAttack2);
		}
		
		if(!strDie.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strDie, false));
		}
		
		// Places a copy of the death prefab at the robot's position under the same parent, then
		// deactivates the robot; with no prefab the robot stays active.
		if(componentDie !=null)
		{
			GameObject obj = Instantiate(componentDie) as GameObject;
			obj.transform.position = transform.position;
			obj.SetActive(true);
			obj.transform.parent = transform.parent;
			
			gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Plays the fire sound on the object's AudioSource, waits 0.2 s, then shows the weapon,
	/// records this robot as its owner and fires it with no aim arguments.
	/// </summary>
	IEnumerator actionAttack1(InfoWeapon infoWeapon)
	{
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
		infoWeapon.AttackWeapon();
	}
	public void skeAttack1()
	{
		if(objectAttack1!=null)
		{
			InfoWeapon infoWeapon = objectAttack1.GetComponent<InfoWeapon>();
			// A BAN_XA weapon fires later through the coroutine, while a STRIKE weapon is shown
			// now; either way the attack clip starts below in the same call.
			if(infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA)
			{
				StartCoroutine(actionAttack1(infoWeapon));
	        }
			else if(infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.STRIKE)
			{
				objectAttack1.SetActive(true);
			}
			// The coroutine waits before firing, so this damage is set before the shot leaves.
			infoWeapon.indexDam = controlSke.damAttack1;
		}
		
		
			
		if(!strAttack1.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack1, false));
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
			// flipX takes the inverse of checkFlip, as in RobotR5.
			skeletonAnimation.skeleton.flipX = !controlSke.checkFlip;
		}
	}
	
	#endregion
	
}
