/*
 * Drives the Spine skeleton of one robot kind for the ControlRobot on the same object.
 * ControlRobot calls the public ske methods, which start clips on track 0 and pass each new track
 * back through setTrackSke. Start sets ControlRobot's setupSke flag once both components have been
 * looked up. Each frame updateTrangThaiSke watches for a hit, block or attack state whose clip is
 * no longer current and returns the robot to idle, hiding the weapon of an attack that has ended.
 * skeDie can replace the robot with a spawned death object.
 */
using UnityEngine;

public class RobotR4 : MonoBehaviour {
	
	// Variables
	private SkeletonAnimation skeletonAnimation;
	
	public GameObject objectAttack1;
	public GameObject objectAttack2;
	public GameObject componentDie;
	
	private ControlRobot controlSke;

	#region Local variable name Animation
	/// <summary>
	/// Clip names used on track 0. An empty name makes its ske method skip the animation, so this
	/// robot has no die or block clip, and both attacks share one clip.
	/// </summary>
	private string 	strHit 		= "hit",
					strMove 	= "run",
					strWalk 	= "walk",
					strIdle 	= "stand",
					strJump 	= "jump",
					strAttack1 	= "attack",
					strAttack2 	= "attack",
					strDie 		= string.Empty,
					strBlock 	= string.Empty,
					strEmpty 	= "<none>";	
	#endregion
	
	// Use this for initialization
	void Start () {
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		controlSke = GetComponent<ControlRobot>();
		
		// Set only after both lookups above, so ControlRobot sees the flag once this component
		// holds its references.
		controlSke.setupSke = true;
	}
	
	// Update is called once per frame
	void Update () {
		updateTrangThaiSke();
	}
	
	void updateTrangThaiSke()
	{
		// Skips every check on a frame where either component was not found on the object.
		if(skeletonAnimation!=null && controlSke!=null)
		{
			// Each check pairs a ControlRobot state with its clip name: while the state stays but
			// the animation state's text no longer equals that name, the robot is sent back to
			// idle.
			if(controlSke.type_state==ControlRobot.TYPE_STATE_ROBOT.HIT
			&& !skeletonAnimation.state.ToString().Equals(strHit))
			{
				controlSke.robotIdle();
			}
			// strBlock is empty, so a BLOCK state is ended on any frame where the state's text is
			// not empty.
			if(controlSke.type_state==ControlRobot.TYPE_STATE_ROBOT.BLOCK
			&& !skeletonAnimation.state.ToString().Equals(strBlock))
			{
				controlSke.robotIdle();
			}
			if(controlSke.type_state==ControlRobot.TYPE_STATE_ROBOT.ATTACK1
			&& !skeletonAnimation.state.ToString().Equals(strAttack1))
			{
				controlSke.robotIdle();
				// The weapon is hidden when its attack ends, so it does not stay shown during
				// idle.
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
	#region Robot State ske chinh

	public void skeHit()
	{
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
		StopAllCoroutines();
		// Weapons still shown are destroyed; a weapon already hidden is kept.
		if(objectAttack1!=null && objectAttack1.activeSelf)
		{
			Destroy(objectAttack1);
		}
		if(objectAttack2!=null && objectAttack2.activeSelf)
		{
			Destroy(objectAttack2);
		}
		
		if(!strDie.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strDie, false));
		}

		// With a death prefab set, a copy is placed at the robot's position under the same parent
		// and the robot object is deactivated; without one the robot stays active.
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
            // A BAN_XA weapon is shown, told which object fired it and fired at once; a STRIKE
            // weapon is only shown, and updateTrangThaiSke hides it when the attack clip ends.
            if (infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA)
            {
                objectAttack1.SetActive(true);
				infoWeapon.skeMain = this.gameObject;
				infoWeapon.AttackWeapon();
            }
			else if(infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.STRIKE)
			{
				objectAttack1.SetActive(true);
			}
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
			// flipX copies checkFlip unchanged; the other robot classes here invert it.
			skeletonAnimation.skeleton.flipX = controlSke.checkFlip;
		}
	}
	
	#endregion
	
}
