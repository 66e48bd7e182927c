/*
 * Drives one robot's Spine animations from the state held by its ControlRobot. skeAttack1 plays
 * the attack animation at once. For BAN_XA weapons it also fires objectAttack1 through a coroutine
 * with a 0.2 second delay and a shot sound. Each Update sends the robot back to idle when a hit,
 * block or attack no longer matches the animation state's text, and switches the matching weapon
 * off. skeHit and skeDie stop coroutines so that a pending shot does not fire afterwards.
 */
using UnityEngine;
using System.Collections;
using Spine;

public class RobotR12 : MonoBehaviour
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
    public AudioClip s_FireBullet, s_StepBullet; 
    // Use this for initialization
    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        controlSke = GetComponent<ControlRobot>();
        controlSke.setupSke = true;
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
            // No flag guards this check. The attack animation starts in skeAttack1 at the same
            // time as the coroutine, so it already matches while the shot waits.
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK1 && !skeletonAnimation.state.ToString().Equals(strAttack1))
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
    public void skeHit()
    {
        // Stopping coroutines first keeps a pending actionAttack1 from enabling objectAttack1 again
        // after it is switched off here.
        StopAllCoroutines();
        if (objectAttack1 != null && objectAttack1.activeSelf == true)
        {
            objectAttack1.SetActive(false); // bat trungf neu da attack xong -> chuyen sang ko dc bat
        }
        if (objectAttack2 != null && objectAttack2.activeSelf == true)
        {
            objectAttack2.SetActive(false); // bat trungf neu da attack xong -> chuyen sang ko dc bat
        }
        if (!strHit.Equals(""))
        {
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strHit, false));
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
        StopAllCoroutines();
        // Plays the enemy death sound through the SoundManager singleton before any cleanup.
        SoundManager.Instance.enemyDie();
        if (objectAttack2 != null && objectAttack2.activeSelf == true)
        {
            // An active second weapon is destroyed, not switched off. After that, objectAttack2
            // compares equal to null, so skeAttack2 skips it.
            Destroy(objectAttack2);
        }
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
            // The componentDie copy sits at the robot's position under the robot's parent, so it
            // stays visible after the robot is deactivated. Without componentDie the robot stays
            // active.
            gameObject.SetActive(false);
        }
    }
    #region CHIEU TAN CONG
    IEnumerator actionAttack1(InfoWeapon infoWeapon )
    {
        // The sound starts inside the StartCoroutine call, because code before the first yield
        // runs there. The weapon appears 0.2 seconds later.
        if (s_FireBullet != null)
        {
            audio.clip = s_FireBullet;
            audio.loop = false;
            audio.Play();
        }
        yield return new WaitForSeconds(.2f);
        objectAttack1.SetActive(true);
        infoWeapon.skeMain = gameObject;
        // Called without direction arguments, so no aim is computed here.
        infoWeapon.AttackWeapon();
    }
    public void skeAttack1()
    {
        if (objectAttack1 != null)
        {
           
            InfoWeapon infoWeapon = objectAttack1.GetComponent<InfoWeapon>();
            // BAN_XA weapons fire after the coroutine's wait. BINH_THUONG weapons are enabled at
            // once. Other types only get their damage set.
            if (infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA)
            {
                StartCoroutine(actionAttack1(infoWeapon));
            }
            else
            {
                if (infoWeapon.type_weapon == InfoWeapon.TYPE_WEAPON.BINH_THUONG)
                {
                    objectAttack1.SetActive(true);
                }
            }
            // Set before the coroutine reaches AttackWeapon, since it is still in its 0.2 second
            // wait.
            infoWeapon.indexDam = controlSke.damAttack1;
        }
        // Played whether or not objectAttack1 exists, so the attack animation and the delayed shot
        // start together.
        if (!strAttack1.Equals(""))
        {
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack1, false));
        }
    }
    public void skeAttack2()
    {
        if (objectAttack2 != null)
        {
            // Enabled before the animation. The ATTACK2 check in updateTrangThaiSke switches it
            // off once the state's text no longer equals strAttack2.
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
            // flipX is the inverse of controlSke.checkFlip, so a true checkFlip leaves the
            // skeleton unflipped.
            skeletonAnimation.skeleton.flipX = !controlSke.checkFlip;
        }
    }
}
