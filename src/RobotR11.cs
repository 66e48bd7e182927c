/*
 * Drives one robot's Spine animations from the state held by its ControlRobot. At Start, robots
 * with indexThongMinh below 3 glide to the player's height, and each frame Update sends a finished
 * one-shot animation back to idle. For BAN_XA weapons, skeAttack1 starts actionAttack1. That
 * coroutine can first move near the target, then faces it, plays the attack animation and a shot
 * sound, and fires objectAttack1 along a direction scaled toward the enemy. While the coroutine
 * prepares, checkMoveAttack1 keeps the ATTACK1 check from ending the attack. skeHit and skeDie
 * stop coroutines to cancel a pending shot.
 */
using UnityEngine;
using System.Collections;
using Spine;

public class RobotR11 : MonoBehaviour
{
    private SkeletonAnimation skeletonAnimation;
    public GameObject objectAttack1;
    public GameObject objectAttack2;
    public GameObject componentDie;
    private ControlRobot controlSke;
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
    private float timeMoveAttack1 = 1;
    /// <summary>
    /// True from the start of actionAttack1 until the attack animation is set. updateTrangThaiSke
    /// reads it so that the move and stand animations shown in that time don't end ATTACK1.
    /// </summary>
    private bool checkMoveAttack1=false;
    public int indexThongMinh = 1;

    public AudioClip s_FireBullet,s_StepBullet; 
    // Use this for initialization
    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        controlSke = GetComponent<ControlRobot>();
        controlSke.setupSke = true;
        // Robots at indexThongMinh 3 skip this and move only when actionAttack1 runs.
        if (indexThongMinh < 3)
        {
            moveBeforePlayer();
        }
    }
    public void UpdateBones(SkeletonAnimation skeletonAnimation)
    {

    }
    void Update()
    {
        updateTrangThaiSke();
    }

    private void updateTrangThaiSke()
    {
        if (skeletonAnimation != null && controlSke != null)
        {
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.HIT && !skeletonAnimation.state.ToString().Equals(strHit))
            {
                controlSke.robotIdle();
            }
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.BLOCK && !skeletonAnimation.state.ToString().Equals(strBlock))
            {
                controlSke.robotIdle();
            }
            // Without the checkMoveAttack1 test, the move or stand animation that actionAttack1
            // shows before the attack would not match strAttack1. This branch would then send the
            // robot to idle and switch objectAttack1 off before the shot.
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK1 && !checkMoveAttack1 && !skeletonAnimation.state.ToString().Equals(strAttack1))
            {
                controlSke.robotIdle();
                if (objectAttack1 != null)
                {
                    objectAttack1.SetActive(false); // bat trungf neu da attack xong -> chuyen sang ko dc bat
                }
            }
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK2 && !skeletonAnimation.state.ToString().Equals(strAttack2))
            {
                controlSke.robotIdle();
                if (objectAttack2 != null)
                {
                    objectAttack2.SetActive(false); // bat trungf neu da attack xong -> chuyen sang ko dc bat
                }
            }
        }
    }

    private void moveBeforePlayer()
    {

        // The destination keeps x and z and takes the player's y plus 1. For example, a player at
        // y 2 moves the robot to y 3 in one second at constant speed.
        Vector3 v3New = new Vector3(transform.position.x, ControlCreate.player.transform.position.y + 1, controlSke.transform.position.z);
        iTween.MoveTo(controlSke.gameObject, iTween.Hash(
              "position", v3New,
               "time", 1f,
              "easetype", iTween.EaseType.linear
           ));
        controlSke.robotMove();
    }
    public void skeHit()
    {
        if (!strHit.Equals(""))
        {
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strHit, false));
        }
        // Stops a pending actionAttack1 so it cannot enable and fire objectAttack1 after the hit,
        // and gives back what it would have restored.
        StopAllCoroutines();
        checkMoveAttack1 = false;
        controlSke.canCheckFlipSke = true;
        if (objectAttack1 != null && objectAttack1.activeSelf == true)
        {
            objectAttack1.SetActive(false); // bat trungf neu da attack xong -> chuyen sang ko dc bat
        }
        if (objectAttack2 != null && objectAttack2.activeSelf == true)
        {
            objectAttack2.SetActive(false); // bat trungf neu da attack xong -> chuyen sang ko dc bat
        }
    }
    public void skeMove()
    {
        if (!strMove.Equals(""))
        {
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strMove, true));
        }
    }
    public void skeJump()
    {
        if (!strJump.Equals(""))
        {
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strJump, false));
        }
    }

    public void skeDie()
    {
        // Stopping coroutines cancels a pending shot. The robot is deactivated only when
        // componentDie is set, after a copy of it is spawned at the same position under the same
        // parent.
        StopAllCoroutines();
        if (!strDie.Equals(""))
        {

            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strDie, false));
        }
        if (componentDie != null)
        {
            var inst = Instantiate(componentDie) as GameObject;
            inst.transform.position = transform.position;
            inst.SetActive(true);
            inst.transform.parent = transform.parent;
            gameObject.SetActive(false);
        }
    }
    #region CHIEU TAN CONG
    public void skeAttack1()
    {
        if (objectAttack1 != null)
        {
            InfoWeapon infoWeapon = objectAttack1.GetComponent<InfoWeapon>();
            // BAN_XA shots go through the coroutine. BINH_THUONG weapons are enabled at once with
            // the attack animation. Other types only get their damage set.
            if (infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA)
            {
                StartCoroutine(actionAttack1(infoWeapon));
            }
            else
            {
                if (infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.BINH_THUONG)
                {
                    objectAttack1.SetActive(true);
                    if (!strAttack1.Equals(""))
                    {
                        controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack1, false));
                    }
                }
            }
            // Set after StartCoroutine returns, yet before AttackWeapon runs, since actionAttack1
            // always waits 0.2 seconds before firing.
            infoWeapon.indexDam = controlSke.damAttack1;
        }
    }

    private float changeGocBan(float kc2Object, float kcDoCao2Object)
    {
        // Atan2 of the vertical over the horizontal difference, in degrees from -180 to 180.
        // Differences of 1 and 1 give 45, and -1 and 0 give 180.
        float goc = Mathf.Atan2(kcDoCao2Object, kc2Object) * Mathf.Rad2Deg;
        return goc;
    }
    IEnumerator actionAttack1(InfoWeapon infoWeapon)
    {
        checkMoveAttack1 = true;

        if (indexThongMinh == 3)
        {
            // Random.Range with int bounds excludes 10, so indexRd is 0, 0.1 and so on up to 0.9.
            // This places the robot 6 units right of the target and 0.1 to 1.0 above it.
            float indexRd = (float)Random.Range(0, 10) / 10;

            Vector3 v3New = new Vector3(controlSke.enemyTarget.transform.position.x + 6, controlSke.enemyTarget.transform.position.y + 0.1f + indexRd, controlSke.enemyTarget.transform.position.z);
            iTween.MoveTo(controlSke.gameObject, iTween.Hash(
             "position", v3New,
              "time", timeMoveAttack1,
             "easetype", iTween.EaseType.linear
          ));
            controlSke.canCheckFlipSke = false;
            skeletonAnimation.skeleton.flipX = true;
            controlSke.robotMove();
            // The wait matches the tween time, so the attack starts once the robot has arrived.
            yield return new WaitForSeconds(timeMoveAttack1);
        }
        if (!strAttack1.Equals(""))
        {
            // Stand, the setup pose and Update together put the skeleton in a neutral pose at
            // once, so robotFlip can face the target before the attack starts 0.2 seconds later.
            skeletonAnimation.state.SetAnimation(0, strIdle, false);
            skeletonAnimation.skeleton.SetToSetupPose();
            skeletonAnimation.Update();
            controlSke.canCheckFlipSke = true;
            controlSke.robotFlip();
            yield return new WaitForSeconds(.2f);
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack1, false));
            skeletonAnimation.skeleton.SetToSetupPose();
            skeletonAnimation.Update();
        }
        checkMoveAttack1 = false;
        if (s_FireBullet != null)
        {
            audio.clip = s_FireBullet;
            audio.loop = false;
            audio.Play();
        }
        yield return new WaitForSeconds(.2f);
        objectAttack1.SetActive(true);
        infoWeapon.skeMain = gameObject;
        // The shot is aimed and fired only when there is a target. With none, objectAttack1 is
        // enabled but AttackWeapon is not called.
        if (controlSke.enemyTarget != null)
        {
            // Angle of the line from the target to the weapon. A weapon at (10, 5) and a target at
            // (4, 3) give atan2(2, 6), about 18.4 degrees.
            float goc = changeGocBan(objectAttack1.transform.position.x - controlSke.enemyTarget.transform.position.x, objectAttack1.transform.position.y - controlSke.enemyTarget.transform.position.y);
            // xDir measures to a point 0.5 left of the target. The same positions give xDir 6.5
            // and yDir 2, so tileX is 1 and tileY is about 0.31.
            float xDir = objectAttack1.transform.position.x - (controlSke.enemyTarget.transform.position.x - 0.5f);
            float yDir = objectAttack1.transform.position.y - controlSke.enemyTarget.transform.position.y;
            float tileX = 0;
            float tileY = 0;
            // The zero checks mean neither division below can divide by zero. The larger value
            // becomes 1 or -1 by its sign. For example, xDir 4 and yDir 2 give tileX 1 and
            // tileY 0.5, passed as -1 and -0.5.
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
            // Both ratios are negated because xDir and yDir point from the target to the weapon.
            // The passed -1 and -0.31 therefore point from the weapon toward the target.
            infoWeapon.AttackWeapon(goc, -tileX, -tileY);
        }
    }
    public void skeAttack2()
    {
        if (objectAttack2 != null)
        {
            objectAttack2.SetActive(true);
            InfoWeapon infoWeapon = objectAttack2.GetComponent<InfoWeapon>();
            infoWeapon.indexDam = controlSke.damAttack2;
        }
        if (!strAttack2.Equals(""))
        {
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack2, false));
        }
    }
    #endregion
    public void skeBlock()
    {
        if (!strBlock.Equals(""))
        {
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strBlock, false));
        }
    }
    public void skeIdle()
    {
        if (!strIdle.Equals(""))
        {
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strIdle, true));
        }
    }

    public void skeFlip()
    {
        if (skeletonAnimation != null)
        {
            skeletonAnimation.skeleton.flipX = !controlSke.checkFlip;
        }
    }
}
