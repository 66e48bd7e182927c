/*
 * Maps a ControlRobot's actions onto Spine clips for this robot, starting each clip on track 0 and
 * handing the track entry to setTrackSke. Every frame, when type_state is HIT, BLOCK, ATTACK1 or
 * ATTACK2 and the animation state no longer shows that action's clip, it calls robotIdle and, for
 * attacks, hides the matching attack object. Attacks run without a coroutine. Death hides both
 * weapons and replaces the robot with a componentDie copy.
 */
using UnityEngine;

/// <summary>
/// Robot r1.
/// </summary>
public class RobotR1 : MonoBehaviour
{
    private SkeletonAnimation skeletonAnimation;
    public GameObject objectAttack1;
    public GameObject objectAttack2;
    public GameObject componentDie;
    private ControlRobot controlSke;

    /// <summary>
    /// Run and jump are named here, so skeMove and skeJump play clips. Die and block are empty, so
    /// their methods do nothing.
    /// </summary>
    private string strHit = "hit";
    private string strMove = "run";
    private string strWalk = "walk";
    private string strIdle = "stand";
    private string strJump = "jump";
    private string strAttack1 = "attack";
    private string strAttack2 = "attack";
    private string strDie = "";
    private string strBlock = "";
    private string strEmpty = "<none>";
   
    void Start ()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        controlSke = GetComponent<ControlRobot>();

        // Start throws a NullReferenceException here if the object has no ControlRobot.
        controlSke.setupSke = true;
    }
	

	void Update ()
    {
        updateTrangThaiSke();
	}

    // Update trạng thái Ske.
    private void updateTrangThaiSke()
    {
        // Skips the whole check while either component is absent.
        if (skeletonAnimation != null && controlSke != null)
        {
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.HIT && !skeletonAnimation.state.ToString().Equals(strHit))
                controlSke.robotIdle();

            // With an empty strBlock, a BLOCK state returns to idle on the next frame unless the
            // state text is empty.
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.BLOCK && !skeletonAnimation.state.ToString().Equals(strBlock))
                controlSke.robotIdle();

            // Both attacks use "attack", so each ends when that clip stops being what the state
            // shows.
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
        // Only starts the hit clip: no coroutine is stopped and neither attack object is hidden
        // here.
        if (!strHit.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strHit, false));
    }

    // Ske Move.
    public void skeMove()
    {
        // Loops "run" until another clip replaces it.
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
        // Stops coroutines on this component before the weapons are hidden. No death sound is
        // played here.
        StopAllCoroutines();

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

        if (!strDie.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strDie, false));

        // A componentDie copy takes the robot's position and parent, then the robot deactivates.
        // Without one nothing visible changes, because strDie is empty.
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
            // BAN_XA shows the weapon, sets skeMain to this GameObject and fires at once, while
            // CAN_CHIEN only shows the weapon.
            if (infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA)
            {
                objectAttack1.SetActive(true);
                infoWeapon.skeMain = gameObject;
                infoWeapon.AttackWeapon();
            }

            else if (infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.CAN_CHIEN)
            {
                objectAttack1.SetActive(true);
            }

            // Copied for every weapon type, including types that match neither branch.
            infoWeapon.indexDam = controlSke.damAttack1;
        }

        // Played once. The ATTACK1 check in Update idles the robot when this clip is no longer
        // shown.
        if (!strAttack1.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack1, false));
    }

    // Ske Attack.
    public void skeAttack2()
    {
        if(objectAttack2 != null)
        {
            // The weapon is shown even without an InfoWeapon; only the damage needs one.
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
        // Loops "stand" until another clip replaces it.
        if (!strIdle.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strIdle, true));
    }

    public void skeFlip()
    {

        if (skeletonAnimation != null)
        {
            // Applies controlSke.checkFlip, guarded for calls made before Start.
            skeletonAnimation.skeleton.flipX = controlSke.checkFlip;
        }
    }
}
