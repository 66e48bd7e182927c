/*
 * Plays Spine clips for a ground robot as its ControlRobot changes state. Each frame it returns
 * the robot to idle once a hit, block or attack state no longer matches the animation state's
 * text, hiding that attack's weapon. Both attacks show their weapon object, set its damage from
 * the controller and play the shared attack clip. A ranged first attack fires at once with no
 * aiming. Death removes any active weapon and, when an effect prefab is set, spawns it in the
 * robot's place and deactivates the robot.
 */
using UnityEngine;
public class RobotR3 : MonoBehaviour {
	
	SkeletonAnimation skeletonAnimation;
	public GameObject objectAttack1;
	public GameObject objectAttack2;
	public GameObject componentDie ;
	
	ControlRobot controlSke;

    private string strHit = "hit";		//hit
	private string strMove = "run";		//normal = run
	private string strWalk = "walk";		//walk
	private string strIdle = "stand";		//stop
	private string strJump = "jump";		//jump
	
	//attack
	private string strAttack1 = "attack";
	/// <summary>
	/// Both attack states use the same clip name, so either state passes the test in
	/// updateTrangThaiSke while that clip plays.
	/// </summary>
	private string strAttack2 = "attack";
	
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
	
    private void updateTrangThaiSke()
    {
        // Guards the frames before Start has run.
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

            // There is no movement phase here, so any mismatch in ATTACK1 resets to idle and hides
            // the first weapon.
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
        // Stops coroutines, then destroys only the weapons that are active. Inactive ones are left
        // in place.
        StopAllCoroutines();
        if (objectAttack1 != null && objectAttack1.activeSelf)
        {
            Destroy(objectAttack1);
        }
        if (objectAttack2 != null && objectAttack2.activeSelf)
        {
            Destroy(objectAttack2);
        }
		if(!strDie.Equals(string.Empty))
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0,strDie,false));

        // Without componentDie the robot remains active and, with strDie empty, plays no death
        // clip.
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
            // A ranged weapon is shown, given this robot as its owner and fired at once through
            // AttackWeapon's no-argument form. A touch weapon is only shown. Other weapon types
            // still get their damage and the clip.
            if (objInfo_1.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA)
            {
                objectAttack1.SetActive(true);      //b?y ra vi ro
                objInfo_1.skeMain = this.gameObject;       //chay duoi mau ban
                objInfo_1.AttackWeapon();
            }
            else if (objInfo_1.type_weapon == InfoWeapon.TYPE_WEAPON.CHAM)
            {
                objectAttack1.SetActive(true);      //b?y ra vi ro
            }
            objInfo_1.indexDam = controlSke.damAttack1;     //sát th??ng
        }
        if (!strAttack1.Equals(string.Empty))
            controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack1, false));
	}

	public void skeAttack2()
	{
        if (objectAttack2 != null)
        {
            // The second weapon is shown for any weapon type, with no type check.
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
		// Idle loops, while the hit and attack clips play once.
		if(!strIdle.Equals(string.Empty))
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0,strIdle,true));
	}
}
