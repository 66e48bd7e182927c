/*
 * Drives a flying robot's Spine animation from the state held by its ControlRobot. The controller
 * calls the ske methods to play clips, and Update returns the robot to idle once a hit, block or
 * attack state no longer matches the playing clip. On Start the robot tweens to one unit above the
 * player's height. A ranged first attack runs as a coroutine that flies the robot beside the
 * target, plays the attack clip, then aims and fires the weapon, while checkMoveAttack1 holds off
 * the idle reset. Death stops that coroutine, removes active weapons and swaps the robot for a
 * spawned effect.
 */
using UnityEngine;
using System.Collections;
public class RobotR2 : MonoBehaviour {
	
	SkeletonAnimation skeletonAnimation;
	public GameObject objectAttack1;
	public GameObject objectAttack2;
	public GameObject componentDie ;
	
	ControlRobot controlSke;

    /// <summary>
    /// Set true for the whole of actionAttack1, so updateTrangThaiSke does not send the robot to
    /// idle and hide its weapon while it is still moving or showing the idle pose before the attack
    /// clip.
    /// </summary>
    private bool checkMoveAttack1;       //tr?ng thái di chuy?n l?y ?à hành ??ng
    private string strHit = "hit";		//hit
	private string strMove = "fly";		//fly
	private string strWalk = string.Empty;		//walk
	private string strIdle = "stand";		//stop
	private string strJump = string.Empty;		//jump
	
	//attack
	private string strAttack1 = "attack";
	/// <summary>
	/// Both attacks play the same clip, so updateTrangThaiSke tests either attack state against the
	/// same name.
	/// </summary>
	private string strAttack2 = "attack";
	
	private string strDie = string.Empty;		//die	
	private string strBlock = string.Empty;	//bin
	private string strEmpty = "<none>";    
    /// <summary>
    /// Used both as the tween duration and as the wait after it in actionAttack1, so the attack
    /// starts just as the move ends.
    /// </summary>
    private float timeMoveAttack1 = 1f;
	
    void Start()
	{
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		controlSke=GetComponent<ControlRobot>();
		controlSke.setupSke=true;
        moveBeforePlayer();     //bóng (?) robot t? tru?c di chuy?n ??n nh©n v?t
	}

    //di chuy?n ??n tr??c nh©n v?t
    private void moveBeforePlayer()
    {
        // Keeps the robot's x and z and targets one unit above the player's y. A robot at (8, 5,
        // 0) with the player at y 2 tweens to (8, 3, 0) over one second on an ease-out curve.
        Vector3 vt3New = new Vector3(transform.position.x, ControlCreate.player.transform.position.y + 1f, controlSke.transform.position.z);
        iTween.MoveTo(controlSke.gameObject, iTween.Hash("position", vt3New, "time", 1f, "easetype", iTween.EaseType.easeOutCubic));
        controlSke.robotMove();
    }

	public void UpdateBones(SkeletonAnimation skeletonAnimation){
        
	}
	
	void Update()
	{
        updateTrangThaiSke();
	}
	
    private void updateTrangThaiSke()
    {
        // Nothing runs until Start has found both components.
        if (skeletonAnimation != null && controlSke != null)
        {
            // Each check calls robotIdle when the logical state is set but the animation state's
            // text differs from that state's clip name. For BLOCK the clip name is empty.
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.HIT && !skeletonAnimation.state.ToString().Equals(strHit))
            {
                controlSke.robotIdle();     //update v? tr?ng thái ??ng im
            }

            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.BLOCK && !skeletonAnimation.state.ToString().Equals(strBlock))
            {
                controlSke.robotIdle();     //update v? tr?ng thái ??ng im
            }

            // checkMoveAttack1 is needed here because actionAttack1 sets the idle clip before its
            // attack clip, which would otherwise fail this test at once.
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK1 && !checkMoveAttack1 && !skeletonAnimation.state.ToString().Equals(strAttack1))
            {
                controlSke.robotIdle();     //update v? tr?ng thái ??ng im
                if (objectAttack1 != null)
                {
                    objectAttack1.SetActive(false);
                }
            }

            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK2 && !skeletonAnimation.state.ToString().Equals(strAttack2))
            {
                controlSke.robotIdle();     //update v? tr?ng thái ??ng im

                if (objectAttack2 != null)
                {
                    objectAttack2.SetActive(false);
                }
            }
        }
    }
	//trang thái ch?y dang hit
	public void skeHit()
	{
		if(!strHit.Equals(string.Empty))
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0,strHit,false));
	}
	//trang thái ch?y ch?m ch?p
	public void skeMove()
	{
		if(!strMove.Equals(string.Empty))
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0,strMove,true));
	}
	//trang thái ch?y jump
	public void skeJump()
	{
		if(!strJump.Equals(string.Empty))
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0,strJump,false));
	}
	//trang thai ch?y di
	public void skeDie()
	{
        // Stops a pending actionAttack1, so a dead robot does not move or fire afterwards.
        StopAllCoroutines();
        if (objectAttack1 != null && objectAttack1.activeSelf)
        {
            Destroy(objectAttack1);
        }
        if (objectAttack2 != null && objectAttack2.activeSelf)
        {
            Destroy(objectAttack2);
        }
        if (!strDie.Equals(string.Empty))
        {
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strDie, false));
        }

        // Without componentDie the robot stays active, and since strDie is empty no death clip
        // plays either.
        if (componentDie != null)
        {
            GameObject _explosion = Instantiate(componentDie) as GameObject;
            _explosion.transform.position = transform.position;
            _explosion.SetActive(true);
            _explosion.transform.parent = transform.parent;
            this.gameObject.SetActive(false);
        }
	}
	/// <summary>
	/// A ranged weapon leaves the clip to actionAttack1, and a touch weapon shows at once with the
	/// clip. Any other type only gets its damage. Damage is set here, before the coroutine fires.
	/// </summary>
	public void skeAttack1()
	{
        if (objectAttack1 != null)
        {
            InfoWeapon objInfo_1 = objectAttack1.GetComponent<InfoWeapon>();
            if (objInfo_1.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA)
            {
                StartCoroutine(actionAttack1(objInfo_1));
            }
            else if (objInfo_1.type_weapon == InfoWeapon.TYPE_WEAPON.CHAM)
            {
                objectAttack1.SetActive(true);      //b?y ra vi ro
                if (!strAttack1.Equals(string.Empty))
                    controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack1, false));
            }
            objInfo_1.indexDam = controlSke.damAttack1;     //sát th??ng
        }
	}

    private float changeGocBan(float kc2Object, float kcDoCao2Object)
    {
        // Atan2 takes the height first, so the result is in degrees between -180 and 180. Offsets
        // of 6 across and 1 up give about 9.46.
        float alpha = Mathf.Atan2(kcDoCao2Object, kc2Object) * Mathf.Rad2Deg;
        return alpha;
    }

    //tính toán hành ??ng ban
    IEnumerator actionAttack1(InfoWeapon infoWeapon)
    {
        checkMoveAttack1 = true;
        //trÝ normal ban ??n
        float indexRd = Random.Range(0, 10) / 10.0f;    //t?o s? l? t? 0 ??n 1;
        // Targets six units right of the enemy and 0.1 to 1.0 above it. An enemy at (2, 1, 0) with
        // a roll of 0.4 gives (8, 1.5, 0).
        Vector3 vt3New = new Vector3(controlSke.enemyTarget.transform.position.x + 6f, controlSke.enemyTarget.transform.position.y + 0.1f + indexRd, controlSke.enemyTarget.transform.position.z);
        iTween.MoveTo(controlSke.gameObject, iTween.Hash("position", vt3New, "time", timeMoveAttack1, "easetype", iTween.EaseType.easeOutCubic));
        // Flip checks are paused and flipX is forced false, so the controller does not turn the
        // robot during the move. They resume before robotFlip faces it toward the target.
        controlSke.canCheckFlipSke = false;
        skeletonAnimation.skeleton.flipX = false;
        controlSke.robotMove();
        yield return new WaitForSeconds(timeMoveAttack1);
        //trÝ h?c
        if (!strAttack1.Equals(string.Empty))
        {
            skeletonAnimation.state.SetAnimation(0, strIdle, false);
            // SetToSetupPose and the direct Update reset the bones and advance the animation right
            // away, instead of waiting for the next animation tick.
            skeletonAnimation.skeleton.SetToSetupPose();
            skeletonAnimation.Update();     //0.1f
            controlSke.canCheckFlipSke = true;
            controlSke.robotFlip();
            yield return new WaitForSeconds(0.2f);
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack1, false));
            skeletonAnimation.skeleton.SetToSetupPose();
            skeletonAnimation.Update();
        }
        // Cleared before the weapon shows, so from the next frame updateTrangThaiSke can reset to
        // idle once the state text stops matching the attack clip.
        checkMoveAttack1 = false;


        objectAttack1.SetActive(true);      //b?y ra vi ro
        infoWeapon.skeMain = this.gameObject;       //chay duoi mau ban
        if (controlSke.enemyTarget != null)
        {
            // Offsets are weapon minus target, so the angle points from the target toward the
            // weapon.
            float goc = changeGocBan(objectAttack1.transform.position.x - controlSke.enemyTarget.transform.position.x, objectAttack1.transform.position.y - controlSke.enemyTarget.transform.position.y);
            //thay ??i vi tr? ban
            float xDir = objectAttack1.transform.position.x - (controlSke.enemyTarget.transform.position.x - 0.5f);
            float yDir = objectAttack1.transform.position.y - controlSke.enemyTarget.transform.position.y;
            float tileX = 0;
            float tileY = 0;
            // The zero checks keep the divisions from dividing by zero. xDir aims half a unit left
            // of the target. The larger component becomes its sign and the other becomes a ratio,
            // and both are negated at the call. A weapon at (3, 5) and a target at (4, 1) give
            // xDir -0.5 and yDir 4, so the call gets (0.125, -1).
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
            //kh?o sát góc bay c?a ban
            infoWeapon.AttackWeapon(goc, -tileX, -tileY);
        }
    }
	public void skeAttack2()
	{
        if (objectAttack2 != null)
        {
            // The weapon is shown before the clip starts. It stays shown until updateTrangThaiSke
            // sees the state text differ from the attack clip.
            objectAttack2.SetActive(true);      //b?y ra vi ro
            InfoWeapon objInfo_1 = objectAttack2.GetComponent<InfoWeapon>();
            objInfo_1.indexDam = controlSke.damAttack2;     //sát th??ng
        }
        if (!strAttack2.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack2, false));
	}
	//thái ?? ??ng im nh?n b?ng máy ly
	public void skeBlock()
	{
		if(!strBlock.Equals(string.Empty))
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0,strBlock,false));
	}
	//??ng im
	public void skeIdle()
	{
		if(!strIdle.Equals(string.Empty))
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0,strIdle,true));
	}
	
	public void skeFlip()
	{
		// The double negation leaves flipX equal to checkFlip.
		if(skeletonAnimation!=null)
			skeletonAnimation.skeleton.flipX = ! ! controlSke.checkFlip;
	}
}
