/*
 * Drives a robot's Spine skeleton clips and attack objects for a ControlRobot on the same
 * GameObject. Start fetches both components and sets ControlRobot.setupSke. After that, public
 * methods such as skeAttack1, skeHit or skeDie start a clip on track 0 and pass the returned track
 * entry to setTrackSke. Each frame, Update compares ControlRobot's type_state with the animation
 * state's text and calls robotIdle once they no longer match, hiding the attack object for attack
 * states. A BAN_XA attack is delayed half a second by a coroutine that plays s_FireBullet, and
 * skeHit and skeDie stop that coroutine.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Robot n1.
/// </summary>
public class RobotN1 : MonoBehaviour {

    private SkeletonAnimation skeletonAnimation;
    public GameObject objectAttack1;
    public GameObject objectAttack2;
    public GameObject componentDie;
    private ControlRobot controlSke;

    public AudioClip s_FireBullet;
    public AudioClip s_StepBullet;

    /// <summary>
    /// Clip names for each action. An empty name makes the matching method do nothing, so this
    /// robot plays no move, jump, die or block clip.
    /// </summary>
    private string strHit = "hit";
    private string strMove = "";
    private string strWalk = "walk";
    private string strIdle = "stand";
    private string strJump = "";
    private string strAttack1 = "attack";
    private string strAttack2 = "attack";
    private string strDie = "";
    private string strBlock = "";
    private string strEmpty = "<none>";

    void Start ()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        controlSke = GetComponent<ControlRobot>();

        // Start throws here if the object has no ControlRobot, because GetComponent then returns
        // null.
        controlSke.setupSke = true;
    }
	

	void Update ()
    {
        updateTrangThaiSke();
	}

    // Update trạng thái Ske.
    private void updateTrangThaiSke()
    {
        // Skips every check while either component is absent from the object.
        if (skeletonAnimation != null && controlSke != null)
        {
            // While in HIT, the robot returns to idle on the first frame the state's text no
            // longer equals the hit clip name.
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.HIT && !skeletonAnimation.state.ToString().Equals(strHit))
                controlSke.robotIdle();

            // strBlock is empty, so a BLOCK state goes to idle on the next frame unless the state
            // text is itself empty.
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.BLOCK && !skeletonAnimation.state.ToString().Equals(strBlock))
                controlSke.robotIdle();

            // ATTACK1 and ATTACK2 both compare against "attack", so either state ends when that
            // clip is no longer what the state shows, and the matching weapon object is hidden
            // with it.
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK1 && !skeletonAnimation.state.ToString().Equals(strAttack1))
            {
                controlSke.robotIdle();
                if (objectAttack1 != null)
                    objectAttack1.SetActive(false);
            }

            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK2 && !skeletonAnimation.state.ToString().Equals(strAttack2))
            {
                controlSke.robotIdle();
                if (objectAttack2 != null)
                    objectAttack2.SetActive(false);
            }
        }
    }

    // Ske Hit.
    public void skeHit()
    {
        // Cancels a pending setAttack1, so a shot queued within the last half second does not fire
        // after the hit.
        StopAllCoroutines();
        if (!strHit.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strHit, false));

        StopAllCoroutines();
        // Hides both attack objects so that no weapon stays active during the hit.
        if(objectAttack1 != null)
        {
            if (objectAttack1.activeSelf)
                objectAttack1.SetActive(false);
        }

        if (objectAttack2 != null)
        {
            if (objectAttack2.activeSelf)
                objectAttack2.SetActive(false);
        }
    }

    // Ske Move.
    public void skeMove()
    {
        // strMove is empty here, so this returns without changing the animation.
        if (!strMove.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strMove, true));
    }

    // Ske Jump.
    public void skeJump()
    {
        if (!strJump.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strJump, false));
    }

    // Ske Die.
    public void skeDie()
    {
        // Stops a pending shot before death, so setAttack1 cannot show objectAttack1 again
        // afterwards.
        StopAllCoroutines();
        SoundManager.Instance.enemyDie();

        if (objectAttack1 != null)
        {
            if (objectAttack1.activeSelf)
                objectAttack1.SetActive(false);
        }

        if (objectAttack2 != null)
        {
            if (objectAttack2.activeSelf)
                objectAttack2.SetActive(false);
        }

        // strDie is empty, so no death clip plays and the visible death comes only from
        // componentDie.
        if (!strDie.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strDie, false));

        // Spawns a copy of componentDie at this position under the same parent, then deactivates
        // this robot. Without componentDie the robot stays active.
        if (componentDie != null)
        {
            GameObject objectDie = Instantiate(componentDie) as GameObject;
            objectDie.transform.position = transform.position;
            objectDie.SetActive(true);
            objectDie.transform.parent = transform.parent;
            gameObject.SetActive(false);
        }
    }

    // Ske Attack.
    public void skeAttack1()
    {
        if (objectAttack1 != null)
        {
            InfoWeapon infoWeapon = objectAttack1.GetComponent<InfoWeapon>();
            // BAN_XA weapons go through the delayed coroutine and CAN_CHIEN ones are just shown. A
            // weapon of any other type is left as it is but still receives the damage below.
            if(infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA)
            {
                StartCoroutine(setAttack1(infoWeapon));
            }
            else if(infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.CAN_CHIEN)
            {
                objectAttack1.SetActive(true);
            }
            // Assigned before the coroutine's half-second wait ends, so the delayed shot carries
            // damAttack1.
            infoWeapon.indexDam = controlSke.damAttack1;
        }

        // Played once on track 0. The check in Update ends ATTACK1 once the state text no longer
        // equals this name.
        if (!strAttack1.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack1, false));
    }

    /// <summary>
    /// Waits 0.5 seconds and plays s_FireBullet on this object's audio source if a clip is set. It
    /// then shows the weapon, hands this GameObject to skeMain and calls AttackWeapon. skeHit and
    /// skeDie stop it during the wait.
    /// </summary>
    IEnumerator setAttack1(InfoWeapon infoWeapon)
    {
        yield return new WaitForSeconds(0.5f);
        if (s_FireBullet != null)
        {
            audio.clip = s_FireBullet;
            audio.loop = false;
            audio.Play();
        }
        objectAttack1.SetActive(true);
        infoWeapon.skeMain = gameObject;
        infoWeapon.AttackWeapon();
    }

    public void skeAttack2()
    {
        // The attack object is shown before its InfoWeapon is looked up. If there is no
        // InfoWeapon, the damage is simply left unset.
        if(objectAttack2 != null)
        {
            objectAttack2.SetActive(true);
            InfoWeapon infoWeapon = objectAttack2.GetComponent<InfoWeapon>();
            if (infoWeapon != null)
                infoWeapon.indexDam = controlSke.damAttack2;
        }

        if (!strAttack2.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack2, false));
    }

    // Ske Block.
    public void skeBlock()
    {
        if (!strBlock.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strBlock, false));
    }

    // Ske Idle.
    public void skeIdle()
    {
        // Idle loops, unlike hit and attack, which play once.
        if (!strIdle.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strIdle, true));
    }

    public void skeFlip()
    {

        if (skeletonAnimation != null)
        {
            // Mirrors the skeleton horizontally to match controlSke.checkFlip. The call is skipped
            // until Start has found the SkeletonAnimation.
            skeletonAnimation.skeleton.flipX = controlSke.checkFlip;
        }
    }
}
