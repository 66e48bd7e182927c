/*
 * Drives one robot's Spine animations from the state held by a ControlRobot on the same object,
 * and pushes the robot left through its rigidbody every physics step. The public ske methods start
 * animations on track 0 and pass the returned track entry to controlSke.setTrackSke. Each
 * FixedUpdate then compares the animation state's text to the expected name and sends the robot
 * back to idle when a hit, block or second attack no longer matches. The first attack can run as a
 * coroutine, so skeHit and skeDie stop coroutines and restore the flags it changes.
 */
using UnityEngine;
using System.Collections;
using Spine;

public class RobotR10 : MonoBehaviour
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
    private float speedMove = 30;
    private float timeMoveAttack1 = 1;
    private bool checkMoveAttack1 = false;
    public int indexThongMinh = 1;

    // Use this for initialization
    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        controlSke = GetComponent<ControlRobot>();
        controlSke.setupSke = true;
    }
    public void UpdateBones(SkeletonAnimation skeletonAnimation)
    {

    }
    void FixedUpdate()
    {
        // AddForce uses the default ForceMode.Force on every physics step, so with speedMove 30
        // the robot keeps gaining leftward speed unless drag or other forces hold it back.
        rigidbody.AddForce(Vector3.left * speedMove);
        updateTrangThaiSke();
    }

    private void updateTrangThaiSke()
    {
        if (skeletonAnimation != null && controlSke != null)
        {
            // When the state is HIT but the animation state's text no longer equals strHit, the
            // controller is sent back to idle.
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.HIT && !skeletonAnimation.state.ToString().Equals(strHit))
            {
                controlSke.robotIdle();
            }
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.BLOCK && !skeletonAnimation.state.ToString().Equals(strBlock))
            {
                controlSke.robotIdle();
            }
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK1 && !checkMoveAttack1)
            {

            }
            // Same check for the second attack. It also switches objectAttack2 off, so the weapon
            // that skeAttack2 enabled stays active only while the attack animation still matches.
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

        // The target keeps the robot's own x and z but takes the player's height plus 1. For
        // example, a player at y 2 sends the robot to y 3 over one second at constant speed.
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
            // Plays hit once and passes the returned track entry to controlSke.setTrackSke, the
            // pattern the other ske methods follow.
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strHit, false));
        }
        // Stops a pending actionAttack1. Otherwise it would still enable objectAttack1 and drop
        // the bomb after its waits, even though the hit cancelled the attack. What it would have
        // restored is given back.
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
        // Stops a pending attack so nothing fires after death, and gives back what it would have
        // restored.
        StopAllCoroutines();
        checkMoveAttack1 = false;
        controlSke.canCheckFlipSke = true;
        if (!strDie.Equals(""))
        {
           
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strDie, false));
        }
        if (componentDie != null)
        {
            // The copy is placed at the robot's position and put under the robot's parent, not
            // under the robot, so it stays visible after the robot's own GameObject is deactivated
            // below. Without componentDie the robot is not deactivated here.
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
        // Set to 100 on every call before the weapon checks, even when objectAttack1 is null.
        controlSke.timeActiveAttack1Probability = 100;
        if (objectAttack1 != null)
        {
            InfoWeapon infoWeapon = objectAttack1.GetComponent<InfoWeapon>();
            // BAN_XA weapons fire through actionAttack1 after its waits. BINH_THUONG weapons are
            // enabled at once along with the attack animation. Any other type only gets its damage
            // set.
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
            // Runs after StartCoroutine returns, yet still before the weapon fires, because
            // actionAttack1 always yields at least once (its final 0.2 second wait) before calling
            // AttackThaBom.
            infoWeapon.indexDam = controlSke.damAttack1;
        }
    }

    private float changeGocBan(float kc2Object, float kcDoCao2Object)
    {
        float goc = Mathf.Atan2(kcDoCao2Object, kc2Object) * Mathf.Rad2Deg;
        return goc;
    }
    IEnumerator actionAttack1(InfoWeapon infoWeapon)
    {
        checkMoveAttack1 = true;

        // Only at indexThongMinh 3 does the robot first face right with auto-flip off, switch to
        // the move animation and wait timeMoveAttack1 (1 second). The shot then comes 1.4 seconds
        // after the call instead of 0.4.
        if (indexThongMinh == 3)
        {
            float indexRd = (float)Random.Range(0, 10) / 10;

            Vector3 v3New = new Vector3(controlSke.enemyTarget.transform.position.x + 6, controlSke.enemyTarget.transform.position.y + 0.1f + indexRd, controlSke.enemyTarget.transform.position.z);
            
            controlSke.canCheckFlipSke = false;
            skeletonAnimation.skeleton.flipX = true;
            controlSke.robotMove();
            yield return new WaitForSeconds(timeMoveAttack1);
        }
        if (!strAttack1.Equals(""))
        {
            // Resetting to stand and the setup pose, then calling Update, applies a neutral pose
            // at once, so robotFlip turns a clean skeleton before the attack starts 0.2 seconds
            // later. Only the attack entry is passed to setTrackSke.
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
        yield return new WaitForSeconds(.2f);
        // The weapon is enabled only now, and it is told which robot fired it before AttackThaBom.
        objectAttack1.SetActive(true);
        infoWeapon.skeMain = gameObject;
        infoWeapon.AttackThaBom();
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

    }
}
