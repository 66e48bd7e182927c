/*
 * Plays Spine clips for a robot controlled by a ControlRobot and runs its first attack as a
 * coroutine. skeAttack1 starts actionAttack1 or actionAttack1CanChien depending on the weapon
 * type. When indexThongMinh is 3, the robot first tweens with iTween to a point beside
 * controlSke.enemyTarget. It then shows a brief idle pose, calls robotFlip, pauses and plays the
 * attack clip. checkMoveAttack1 stays true through this sequence, so the per-frame state check
 * does not force idle before the attack clip starts. For BAN_XA weapons, the coroutine ends by
 * calling AttackWeapon with an angle and a direction toward the target.
 */
using UnityEngine;
using System.Collections;

public class RobotN3 : MonoBehaviour
{
    private SkeletonAnimation skeletonAnimation;
    public GameObject objectAttack1;
    public GameObject objectAttack2;
    public GameObject componentDie;
    private ControlRobot controlSke;

    /// <summary>
    /// Empty names make the matching method do nothing, so jump, die and block have no clip here.
    /// </summary>
    private string strHit = "hit";
    private string strMove = "move";
    private string strWalk = "";
    private string strIdle = "stand";
    private string strJump = "";
    private string strAttack1 = "attack";
    private string strAttack2 = "attack";
    private string strDie = "";
    private string strBlock = "";
    private string strEmpty = "<none>";

    /// <summary>
    /// Only the value 3 is tested, and it adds the move toward the target before attacking.
    /// </summary>
    public int indexThongMinh = 1;
    /// <summary>
    /// Duration in seconds of that move, used both for the tween and for the wait that follows it.
    /// </summary>
    private float timeMoveAttack1 = 1f;
    /// <summary>
    /// True while an attack-1 coroutine runs; it suppresses the ATTACK1 idle check in
    /// updateTrangThaiSke.
    /// </summary>
    private bool checkMoveAttack1 = false;

    void Start ()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        controlSke = GetComponent<ControlRobot>();

        // Requires a ControlRobot on the same object.
        controlSke.setupSke = true;        
    }

    private void moveBeforePlayer()
    {
        Vector3 v3New = new Vector3(transform.position.x, ControlCreate.player.transform.position.y + 0.8f, controlSke.transform.position.z);
        iTween.MoveTo(controlSke.gameObject, iTween.Hash("position", v3New, "time", 0.5f, "easetype", iTween.EaseType.linear));

        // Ske move.
        controlSke.robotMove();
    }
	
    // Update bone.
    public void UpdateBones(SkeletonAnimation skeletonAnimation)
    {
    }
    

	void Update ()
    {
        updateTrangThaiSke();
	}

    // Update trạng thái Ske.
    private void updateTrangThaiSke()
    {
        if (skeletonAnimation != null && controlSke != null)
        {
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.HIT && !skeletonAnimation.state.ToString().Equals(strHit))
                controlSke.robotIdle();

            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.BLOCK && !skeletonAnimation.state.ToString().Equals(strBlock))
                controlSke.robotIdle();

            // Without the checkMoveAttack1 test, ATTACK1 would be cut to idle during the move and
            // the 0.2-second pause. During those steps the state shows a move or stand clip rather
            // than attack.
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK1 && !checkMoveAttack1 && !skeletonAnimation.state.ToString().Equals(strAttack1))
            {
                controlSke.robotIdle();
                if (objectAttack1 != null)
                    objectAttack1.SetActive(false);
            }

            // ATTACK2 has no such guard, since skeAttack2 starts its clip at once.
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
        if(objectAttack1 != null)
        {
            // Cancels a running attack-1 coroutine, but only when objectAttack1 is assigned, and
            // gives back what the coroutine would have restored.
            StopAllCoroutines();
            checkMoveAttack1 = false;
            controlSke.canCheckFlipSke = true;
            objectAttack1.SetActive(false);
        }

        if (!strHit.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strHit, false));
    }

    // Ske Move.
    public void skeMove()
    {
        // Loops the "move" clip.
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
        // Ends any attack coroutine first, so it cannot show objectAttack1 again after death.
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

        if (!strDie.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strDie, false));

        // Spawns componentDie where the robot stands, under the same parent, and deactivates the
        // robot. If componentDie is unset, the robot stays active.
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
        if(objectAttack1 != null)
        {
            InfoWeapon infoWeapon = objectAttack1.GetComponent<InfoWeapon>();
            // Both branches start a coroutine that plays the animation itself, so skeAttack1
            // returns before any clip changes.
            if (infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA)
            {
                StartCoroutine(actionAttack1(infoWeapon));
            }
            else if (infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.CAN_CHIEN)
            {
                StartCoroutine(actionAttack1CanChien(infoWeapon));
            }
            // With the current clip names, the coroutine always waits at least 0.2 seconds first,
            // so this damage is in place before AttackWeapon is called.
            infoWeapon.indexDam = controlSke.damAttack1;
        }

        
    }
    /// <summary>
    /// Returns the angle in degrees of the vector (kc2Object, kcDoCao2Object) through Atan2, in the
    /// range -180 to 180. For example, (-3, 3) gives 135 and (4, 0) gives 0.
    /// </summary>
    private float changeGocBan(float kc2Object, float kcDoCao2Object)
    {
        float goc = Mathf.Atan2(kcDoCao2Object, kc2Object) * Mathf.Rad2Deg;
        return goc;
    }
    IEnumerator actionAttack1(InfoWeapon infoWeapon)
    {
        // Set first so that updateTrangThaiSke leaves the ATTACK1 state alone until the attack
        // clip is playing.
        checkMoveAttack1 = true;
        if (indexThongMinh == 3)
        {
            // Move to player.
            float indexRd = Random.Range(0, 10) / 10f;
            // Targets a point 6 units right of enemyTarget and 0.1 to 1.0 units above it.
            // Random.Range(0, 10) on ints yields 0 to 9, so indexRd runs from 0.0 to 0.9.
            Vector3 v3New = new Vector3(controlSke.enemyTarget.transform.position.x + 6f, (controlSke.enemyTarget.transform.position.y + 0.1f) + indexRd, controlSke.enemyTarget.transform.position.z);
            iTween.MoveTo(controlSke.gameObject, iTween.Hash("position", v3New, "time", timeMoveAttack1, "easetype", iTween.EaseType.linear));
            // Flip checking is turned off and flipX forced to false for the move. The wait below
            // matches the tween time, so the attack begins on arrival.
            controlSke.canCheckFlipSke = false;
            skeletonAnimation.skeleton.flipX = false;
            controlSke.robotMove();
            yield return new WaitForSeconds(timeMoveAttack1);
        }

        // Ske Attack.
        if (!strAttack1.Equals(string.Empty))
        {
            // Shows the idle clip briefly, snaps the bones to the setup pose and calls Update, so
            // the pose applies at once instead of on the next frame.
            skeletonAnimation.state.SetAnimation(0, strIdle, false);
            skeletonAnimation.skeleton.SetToSetupPose();
            skeletonAnimation.Update();

            // Re-enables flip checking before robotFlip is called, then pauses 0.2 seconds before
            // the attack clip.
            controlSke.canCheckFlipSke = true;
            controlSke.robotFlip();
            yield return new WaitForSeconds(0.2f);
            // Playing "attack" here is what makes the ATTACK1 check in Update match again.
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack1, false));

            skeletonAnimation.skeleton.SetToSetupPose();
            skeletonAnimation.Update();
        }
        // From here on, the Update check may end ATTACK1 once the state text stops being "attack".
        checkMoveAttack1 = false;

        // Set deafault.
        objectAttack1.SetActive(true);
        infoWeapon.skeMain = gameObject;
        // Without a target, the weapon is shown but nothing is fired.
        if (controlSke.enemyTarget != null)
        {
            // Angle of the weapon-minus-target vector. For example, a weapon at (10, 2) and a
            // target at (4, 2) give (6, 0), which is 0 degrees.
            float goc = changeGocBan(objectAttack1.transform.position.x - controlSke.enemyTarget.transform.position.x, objectAttack1.transform.position.y - controlSke.enemyTarget.transform.position.y);

            // The x offset aims 0.5 units left of the target, while yDir is the plain height
            // difference.
            float xDir = objectAttack1.transform.position.x - (controlSke.enemyTarget.transform.position.x - 0.5f);
            float yDir = objectAttack1.transform.position.y - (controlSke.enemyTarget.transform.position.y);

            // Scales the direction so the larger axis is 1 or -1. For example, xDir 6 and yDir 3
            // give (1, 0.5); xDir 2 and yDir -4 give (0.5, -1). The zero cases avoid dividing by
            // zero.
            float tileX = 0, tileY = 0;
            if (xDir == 0)
            {
                tileX = 0;
                tileY = Mathf.Sign(yDir);
            }
            else if (yDir == 0)
            {               
                tileX = Mathf.Sign(xDir);
                tileY = 0;
            }
            else if (Mathf.Abs(xDir) > Mathf.Abs(yDir))
            {
                tileY = yDir / Mathf.Abs(xDir);
                tileX = Mathf.Sign(xDir);
            }
            else
            {
                tileX = xDir / Mathf.Abs(yDir);
                tileY = Mathf.Sign(yDir);
            }

            // Negating makes the direction point from the weapon toward the target. In the example
            // above, xDir 6.5 and yDir 0 give tile (1, 0), so AttackWeapon gets direction (-1, 0).
            infoWeapon.AttackWeapon(goc, -tileX, -tileY);
        }
    }

    /// <summary>
    /// Runs the same move and animation sequence as actionAttack1 for a CAN_CHIEN weapon. It ends
    /// with objectAttack1 shown and skeMain set, with no AttackWeapon call.
    /// </summary>
    IEnumerator actionAttack1CanChien(InfoWeapon infoWeapon)
    {
        checkMoveAttack1 = true;
        if (indexThongMinh == 3)
        {
            // Move to player.
            float indexRd = Random.Range(0, 10) / 10f;
            Vector3 v3New = new Vector3(controlSke.enemyTarget.transform.position.x + 6f, (controlSke.enemyTarget.transform.position.y + 0.1f) + indexRd, controlSke.enemyTarget.transform.position.z);
            iTween.MoveTo(controlSke.gameObject, iTween.Hash("position", v3New, "time", timeMoveAttack1, "easetype", iTween.EaseType.linear));
            controlSke.canCheckFlipSke = false;
            skeletonAnimation.skeleton.flipX = false;
            controlSke.robotMove();
            yield return new WaitForSeconds(timeMoveAttack1);
        }

        // Ske Attack.
        if (!strAttack1.Equals(string.Empty))
        {
            skeletonAnimation.state.SetAnimation(0, strIdle, false);
            skeletonAnimation.skeleton.SetToSetupPose();
            skeletonAnimation.Update();

            controlSke.canCheckFlipSke = true;
            controlSke.robotFlip();
            yield return new WaitForSeconds(0.2f);
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack1, false));

            skeletonAnimation.skeleton.SetToSetupPose();
            skeletonAnimation.Update();
        }
        checkMoveAttack1 = false;

        // Set deafault.
        objectAttack1.SetActive(true);
        infoWeapon.skeMain = gameObject;
    }
    public void skeAttack2()
    {
        if(objectAttack2 != null)
        {
            // Shown immediately; damAttack2 is assigned only when an InfoWeapon is present.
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
        // Loops "stand", the same clip actionAttack1 plays once before attacking.
        if (!strIdle.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strIdle, true));
    }

    public void skeFlip()
    {

        if (skeletonAnimation != null)
        {
            // Follows controlSke.checkFlip, while actionAttack1 writes flipX directly during its
            // move.
            skeletonAnimation.skeleton.flipX = controlSke.checkFlip;
        }
    }
}
