using UnityEngine;
using System.Collections;
/// <summary>
/// Spine-animated flying robot driven by the ControlRobot on the same object. Each ske* method
/// plays one clip on track 0 and passes the entry to ControlRobot through setTrackSke.
/// </summary>
public class RobotR13 : MonoBehaviour {
	
	SkeletonAnimation skeletonAnimation;
	public GameObject objectAttack1;
	public GameObject objectAttack2;
	public GameObject componentDie ;
	
	ControlRobot controlSke;

    //hieu ung
    public AudioClip s_FireBullet;       //b?n ??n
    public AudioClip s_StepBullet;       //b?n ?i  
    private bool checkMoveAttack1;       //tr?ng thái di chuy?n l?y ?à hành ??ng
    /// <summary>
    /// An empty name means this robot has no such clip, and the matching ske* method then plays
    /// nothing.
    /// </summary>
    private string strHit = "hit";		//hit
	private string strMove = "move";		//fly
	private string strWalk = string.Empty;		//walk
	private string strIdle = "stand";		//stop
	private string strJump = string.Empty;		//jump
	
	//attack
	private string strAttack1 = "attack";
	/// <summary>
	/// This is the same clip as attack 1, so the ATTACK2 check in updateTrangThaiSke matches the
	/// same name.
	/// </summary>
	private string strAttack2 = "attack";
	
	private string strDie = string.Empty;		//die	
	private string strBlock = string.Empty;	//bin
	private string strEmpty = "<none>";
    /// <summary>
    /// Used as both the tween time and the wait, so the attack starts only once the approach is
    /// over.
    /// </summary>
    private float timeMoveAttack1 = 1f;
    /// <summary>
    /// Below 3, the robot flies to the player's height on Start. Exactly 3 makes it reposition
    /// before every ranged attack1. Any other value does neither.
    /// </summary>
    public int indexThongMinh = 1;


    void Start()
	{
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		controlSke=GetComponent<ControlRobot>();
		controlSke.setupSke=true;
        if (indexThongMinh < 3)
        {
            moveBeforePlayer();
        }
	}
	
	public void UpdateBones(SkeletonAnimation skeletonAnimation){
        
	}
    //di chuy?n ??n tr??c nh©n v?t
    private void moveBeforePlayer()
    {
        // Keeps its own x and z and takes the player's y plus 1. ControlCreate.player must already
        // exist when Start runs.
        Vector3 vt3New = new Vector3(transform.position.x, ControlCreate.player.transform.position.y + 1f, controlSke.transform.position.z);
        iTween.MoveTo(controlSke.gameObject, iTween.Hash("position", vt3New, "time", 1f, "easetype", iTween.EaseType.easeOutCubic));
        controlSke.robotMove();
    }
	void Update()
	{
        updateTrangThaiSke();
	}
	
    /// <summary>
    /// Each frame, if ControlRobot expects hit, block or an attack but state.ToString() shows
    /// another clip, the robot goes back to idle and that state's weapon is hidden.
    /// </summary>
    private void updateTrangThaiSke()
    {
        if (skeletonAnimation != null && controlSke != null)
        {
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.HIT && !skeletonAnimation.state.ToString().Equals(strHit))
            {
                controlSke.robotIdle();     //update v? tr?ng thái ??ng im
            }

            // strBlock is empty and never equals the state text, so BLOCK always falls back to
            // idle on the next Update.
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.BLOCK && !skeletonAnimation.state.ToString().Equals(strBlock))
            {
                controlSke.robotIdle();     //update v? tr?ng thái ??ng im
            }

            // checkMoveAttack1 keeps this check off while actionAttack1 plays move and idle during
            // the approach. Without it the attack would be cancelled before it fires.
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK1 && !checkMoveAttack1 && !skeletonAnimation.state.ToString().Equals(strAttack1))
            {
                controlSke.robotIdle();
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
        // Cancels a pending actionAttack1 so a robot that has been hit does not fire later. The
        // weapons are then hidden, and what it would have restored is given back.
        StopAllCoroutines();
        checkMoveAttack1 = false;
        controlSke.canCheckFlipSke = true;
        if (objectAttack1 != null && objectAttack1.activeSelf)
        {
            objectAttack1.SetActive(false);
        }
        if (objectAttack2 != null && objectAttack2.activeSelf)
        {
            objectAttack2.SetActive(false);
        }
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
        // Stops coroutines first so actionAttack1 cannot show the weapon again after death.
        StopAllCoroutines();

		if(!strDie.Equals(string.Empty))
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0,strDie,false));

        // The explosion takes the robot's position and parent. The robot is deactivated only when
        // componentDie is set.
        if (componentDie != null)
        {
            GameObject _explosion = Instantiate(componentDie) as GameObject;
            _explosion.transform.position = transform.position;
            _explosion.SetActive(true);
            _explosion.transform.parent = transform.parent;
            this.gameObject.SetActive(false);
        }
	}
	public void skeAttack1()
	{
        if (objectAttack1 != null)
        {
            InfoWeapon objInfo_1 = objectAttack1.GetComponent<InfoWeapon>();
            // Ranged weapons go through actionAttack1, which plays the attack clip itself. Melee
            // weapons are shown and the clip plays at once.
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
            // StartCoroutine runs up to the first yield before returning, and actionAttack1 always
            // waits before showing the weapon, so this damage is in place before the shot.
            objInfo_1.indexDam = controlSke.damAttack1;     //sát th??ng
        }
	}

    /// <summary>
    /// Returns the angle in degrees of the vector (kc2Object, kcDoCao2Object), from -180 to 180.
    /// For example, (-3, 3) gives 135.
    /// </summary>
    private float changeGocBan(float kc2Object, float kcDoCao2Object)
    {
        float alpha = Mathf.Atan2(kcDoCao2Object, kc2Object) * Mathf.Rad2Deg;
        return alpha;
    }
    //tính toán hành ??ng ban
    IEnumerator actionAttack1(InfoWeapon infoWeapon)
    {
        checkMoveAttack1 = true;
        //trÝ normal ban ??n
        if (indexThongMinh == 3)
        {
            // Random.Range with ints excludes the upper bound, so indexRd runs from 0.0 to 0.9 in
            // steps of 0.1.
            float indexRd = Random.Range(0, 10) / 10.0f;    //t?o s? l? t? 0 ??n 1;
            // The spot is 6 units right of the target and 0.1 to 1.0 above it.
            Vector3 vt3New = new Vector3(controlSke.enemyTarget.transform.position.x + 6f, controlSke.enemyTarget.transform.position.y + 0.1f + indexRd, controlSke.enemyTarget.transform.position.z);
            iTween.MoveTo(controlSke.gameObject, iTween.Hash("position", vt3New, "time", timeMoveAttack1, "easetype", iTween.EaseType.easeOutCubic));
            // Flip checking stays off during the approach so flipX keeps its value. It is turned
            // back on just before robotFlip below.
            controlSke.canCheckFlipSke = false;
            skeletonAnimation.skeleton.flipX = true;
            controlSke.robotMove();
            yield return new WaitForSeconds(timeMoveAttack1);
        }
        //trÝ h?c
        if (!strAttack1.Equals(string.Empty))
        {
            skeletonAnimation.state.SetAnimation(0, strIdle, false);
            // SetToSetupPose and Update apply the idle pose at once, so the flip and the attack
            // clip start from the setup pose.
            skeletonAnimation.skeleton.SetToSetupPose();
            skeletonAnimation.Update();     //0.1f
            controlSke.canCheckFlipSke = true;
            controlSke.robotFlip();
            yield return new WaitForSeconds(0.2f);
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack1, false));
            skeletonAnimation.skeleton.SetToSetupPose();
            skeletonAnimation.Update();
        }

        checkMoveAttack1 = false;

        // Needs an AudioSource on this object. The fire clip replaces whatever clip that source
        // held.
        if (s_FireBullet != null)
        {
            audio.clip = s_FireBullet;             //=> PlayOneShot : b? ?t
            audio.loop = false;
            audio.Play();
        }
        yield return new WaitForSeconds(0.2f);     //??i animation 
        objectAttack1.SetActive(true);
        infoWeapon.skeMain = this.gameObject;       //chay duoi mau ban
        // Without a target, the weapon is shown but AttackWeapon is never called.
        if (controlSke.enemyTarget != null)
        {
            float goc = changeGocBan(objectAttack1.transform.position.x - controlSke.enemyTarget.transform.position.x, objectAttack1.transform.position.y - controlSke.enemyTarget.transform.position.y);
            //thay ??i vi tr? ban
            float xDir = objectAttack1.transform.position.x - (controlSke.enemyTarget.transform.position.x - 0.5f);
            float yDir = objectAttack1.transform.position.y - controlSke.enemyTarget.transform.position.y;
            float tileX = 0;
            float tileY = 0;
            // The zero checks keep the divisions below from dividing by zero. Whichever component
            // is larger becomes 1 or -1 by its sign, the other becomes the ratio, and both are
            // negated. For example, a weapon at (10, 2) and a target at (4, 1) give xDir 6.5 and
            // yDir 1, so the call receives (-1, -0.154).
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
		// flipX is the inverse of checkFlip.
		if(skeletonAnimation!=null)
			skeletonAnimation.skeleton.flipX = ! controlSke.checkFlip;
	}
}
