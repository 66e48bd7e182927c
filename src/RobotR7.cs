/*
 * Animates a Spine robot that can move and fire a ranged or strike attack, for the ControlRobot on
 * the same object. The public ske methods start clips on track 0 and give each track to
 * ControlRobot through setTrackSke. Ranged attack1 starts the attack clip right away and lets
 * actionAttack1 play a sound, wait 0.2 s and fire the weapon. updateTrangThaiSke runs each frame
 * and idles the robot once a hit, block or attack clip is no longer current. skeHit and skeDie
 * cancel a queued shot with StopAllCoroutines.
 */
using UnityEngine;
using System.Collections;

public class RobotR7 : MonoBehaviour {
	
	// Variables
	private SkeletonAnimation skeletonAnimation;
	
	public GameObject objectAttack1;
	public GameObject objectAttack2;
	public GameObject componentDie;
	
	private ControlRobot controlSke;
	
	public AudioClip s_FireBullet, s_StepBullet;
	
	#region Local variable name Animation
	/// <summary>
	/// Clip names for track 0; walk, jump, die and block are empty, so their ske methods play
	/// nothing.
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
	
	// Use this for initialization
	void Start () {
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		// Both lookups expect the components on this object; setupSke is raised right after them.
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
			// A hit state is ended once the animation state's text no longer equals the hit clip
			// name.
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
			// Both attacks use the same clip name, so this check and the ATTACK1 one differ only
			// in which weapon they hide.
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
		// Stopping coroutines first drops a shot still queued in actionAttack1. Both weapons are
		// then hidden if shown.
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
		// A shot queued in actionAttack1 is dropped so a dead robot never fires.
		StopAllCoroutines();
		
		// The death sound plays on every call, before the death object is considered.
		SoundManager.Instance.enemyDie();
		
		// Only the second weapon is destroyed, and only while shown.
		if(objectAttack2!=null && objectAttack2.activeSelf)
		{
			Destroy(objectAttack2);
		}
		
		if(!strDie.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strDie, false));
		}
		
		// Without a death prefab the robot object stays active; with one, a copy takes its place
		// and parent and the robot is deactivated.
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
	/// The sound starts first, and the weapon is shown and fired 0.2 s later with this robot set as
	/// its owner and no aim values passed.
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
			// BAN_XA fires through the coroutine after its delay; STRIKE only shows the weapon,
			// which updateTrangThaiSke hides when the clip ends.
			if(infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA)
			{
				StartCoroutine(actionAttack1(infoWeapon));
	        }
			else if(infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.STRIKE)
			{
				objectAttack1.SetActive(true);
			}
			// Written before the coroutine's delayed shot, so that shot carries this damage.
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
			// Inverts checkFlip for flipX, matching RobotR5 and RobotR6.
			skeletonAnimation.skeleton.flipX = !controlSke.checkFlip;
		}
	}
	
	#endregion
	
}
