using UnityEngine;
using System.Collections;

/// <summary>
/// Robot with separate attack1 and attack2 clips and no approach move, so ranged attacks fire from
/// where it stands.
/// </summary>
public class RobotR14 : MonoBehaviour {
	
	SkeletonAnimation skeletonAnimation;
	public GameObject objectAttack1;
	public GameObject objectAttack2;
	public GameObject componentDie ;   //l?p trình s? ki?n ch?t ô tô
	
	ControlRobot controlSke;
	//hi?u ?ng
	public AudioClip s_FireBullet;       //b?n ??n
	public AudioClip s_StepBullet;       //b?n ?i 
    /// <summary>
    /// An empty name means there is no such clip, and the matching ske* method plays nothing.
    /// </summary>
    private string strHit = "hit";		//hit
	private string strMove = "move";		//fly
	private string strWalk = string.Empty;		//walk
	private string strIdle = "stand";		//stop
	private string strJump = string.Empty;		//jump
	
	//attack
	private string strAttack1 = "attack1";
	private string strAttack2 = "attack2";
	
	private string strDie = string.Empty;		//die	
	private string strBlock = string.Empty;	//bin
	private string strEmpty = "<none>";
	
	void Start()
	{
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		controlSke=GetComponent<ControlRobot>();
		controlSke.setupSke=true;
	}

	void Update()
	{
        updateTrangThaiSke();
	}
	
    /// <summary>
    /// Each frame, if ControlRobot expects hit, block or an attack but state.ToString() shows
    /// another clip, the robot goes back to idle and that state's weapon is hidden. Because
    /// strBlock is empty, BLOCK always falls back on the next frame.
    /// </summary>
    private void updateTrangThaiSke()
    {
        if (skeletonAnimation != null && controlSke != null)
        {
            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.HIT && !skeletonAnimation.state.ToString().Equals(strHit))
            {
                controlSke.robotIdle();     //update v? tr?ng thái ??ng im
            }

            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.BLOCK && !skeletonAnimation.state.ToString().Equals(strBlock))
            {
                controlSke.robotIdle();     //update v? tr?ng thái ??ng im
            }

            if (controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK1 && !skeletonAnimation.state.ToString().Equals(strAttack1))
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
        // Stops a pending actionAttack1 or setupAttack2 and hides the weapons before the hit clip,
        // so nothing fires after the hit.
        StopAllCoroutines();
        if (objectAttack1 != null && objectAttack1.activeSelf)
        {
            objectAttack1.SetActive(false);
        }
        if (objectAttack2 != null && objectAttack2.activeSelf)
        {
            objectAttack2.SetActive(false);
        }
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
        StopAllCoroutines();
        SoundManager.Instance.enemyDie();       //ch?t
        // Only an active objectAttack2 is destroyed.
        if (objectAttack2 != null && objectAttack2.activeSelf)
        {
            Destroy(objectAttack2);
        }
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

    //hành ??ng ban
    IEnumerator actionAttack1(InfoWeapon infoWeapon)
    {
        if (s_FireBullet != null)
        {
            audio.clip = s_FireBullet;             //=> PlayOneShot : b? ?t
            audio.loop = false;
            audio.Play();
        }
        yield return new WaitForSeconds(0.2f);     //??i animation 
        objectAttack1.SetActive(true);
        infoWeapon.skeMain = this.gameObject;       //chay duoi mau ban
        infoWeapon.AttackWeapon();
    }

    //tÎnh h‡nh ??ng ?·nh nh÷ vﬂ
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
            }
            objInfo_1.indexDam = controlSke.damAttack1;     //sát th??ng
        }
        // This runs right after StartCoroutine returns, so the attack clip is already playing
        // during the 0.2 s wait and the ATTACK1 check does not cancel it.
        if (!strAttack1.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack1, false));
	}

    //h‡nh ??ng r?i ra vi ro
	public void skeAttack2()
	{
        if (objectAttack2 != null)
        {
            InfoWeapon objInfo_2 = objectAttack2.GetComponent<InfoWeapon>();
            // A ranged attack2 launches at once with no delay. A melee attack2 waits in
            // setupAttack2 instead.
            if (objInfo_2.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA)
            {
                objectAttack2.SetActive(true);    //n?

                objInfo_2.skeMain = this.gameObject;       //chay duoi mau ban
                objInfo_2.AttackWeapon();          //g·n cho ??ch nhæm
            }
            else if (objInfo_2.type_weapon == InfoWeapon.TYPE_WEAPON.CHAM)
            {
                StartCoroutine(setupAttack2());
            }
            objInfo_2.indexDam = controlSke.damAttack2;     //sát th??ng
        }
        if (!strAttack2.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack2, false));
	}
    //h‡nh ??ng vi ro chuﬂn b? r?i - n?
    IEnumerator setupAttack2()
    {
        // StopAllCoroutines in skeHit or skeDie cancels this if either is called within the 0.5 s.
        yield return new WaitForSeconds(0.5f);
        objectAttack2.SetActive(true);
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
