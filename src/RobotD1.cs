using UnityEngine;

/// <summary>
/// Robot whose attack objects show as soon as the attack event arrives, with no delay. skeDie
/// deactivates it right after spawning the death effect.
/// </summary>
public class RobotD1 : MonoBehaviour {
	//Gán component SkeletonAnimation trong class SkeletonAnimation trong file SkeletonAnimation.cs
	private SkeletonAnimation skeletonAnimation;
	
	//Gán object đánh thường được chứa bên trong
	public GameObject objectAttack1;
	
	//Gán object đánh chiêu được chứa bên trong
	public GameObject objectAttack2;
	
	/*
	 * GameObject hiển thị khi nhân vật bị giết (sẽ hiển thị trùng với vị trí nhân vật và sẽ bị xoá sau đó, nên bỏ bớt các component đã gắn trên nhân vật)
	 * Để tạo object chạy lên trước nhân vật thì gán component "FindIndex.cs", sau đó thả lên nhân vật cho trở nên hợp lý
	 */
	public GameObject componentDie;
	
	//Gán component ControlSke để điều khiển
	private ControlRobot controlSke;
	
	//Gán các string dùng
	private string strHit = "hit";
	/// <summary>
	/// Names left as string.Empty are skipped by the guards in the ske methods, so jump, attack,
	/// die and block play no animation for this robot.
	/// </summary>
	private string strMove = "run";
	private string strWalk = string.Empty;
	private string strIdle = "stand";
	private string strJump = string.Empty;
	private string strAttack1 = string.Empty;
	private string strAttack2 = string.Empty;
	private string strDie = string.Empty;
	private string strBlock = string.Empty;
	private string strEmpty = "<none>";
	
	void Start () {
		//Gán component
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		// Start uses controlSke without a null check, so a ControlRobot must be on the same
		// object.
		controlSke = GetComponent<ControlRobot>();
		
		//Mỗi nhân vật sẽ gọi hàm này trong hàm Update một lần, nếu hàm này đạt trạng thái là True sẽ dừng gọi hàm, nếu False sẽ gọi lại hàm trên.
		controlSke.setupSke = true;
	}
	
	/// <summary>
	/// State sync runs every frame. This robot has no position pinning.
	/// </summary>
	void Update () 
	{
		updateTrangThaiSke();
	}
	
	/*
	 * Hàm lắng nghe trạng thái thay đổi của skeleton, nó quyết định nhân vật sẽ đi tiếp trạng thái nào
	 */
	private void updateTrangThaiSke()
	{
		// Each branch returns the robot to idle once the animation for its state is no longer
		// current. The attack branches also hide that attack's object.
		if(skeletonAnimation != null && controlSke != null)
		{
			//neu ska k chay dung type_state = move thi phai chuyen lai
			if(controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.HIT && !skeletonAnimation.state.ToString().Equals(strHit))
			{
				//Tham số "condition.robot.stateIdle" phải bằng điều kiện cần thiết của gSkeleton
				controlSke.robotIdle();
			}
			//Neu Ska k chay dung type_state = BLOCK thi phai chuyen lai
			if(controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.BLOCK && !skeletonAnimation.state.ToString().Equals(strBlock))
			{
				//Tham số "condition.robot.stateIdle" phải bằng điều kiện cần thiết của gSkeleton
				controlSke.robotIdle();
			}
			//Neu ska k dang chay dung type_state = ATTACK1 thi phai chuyen lai
			if(controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK1 && !skeletonAnimation.state.ToString().Equals(strAttack1))
			{
				//Tham số "condition.robot.stateIdle" phải bằng điều kiện cần thiết của gSkeleton
				controlSke.robotIdle();
				
				//Ẩn object thường đi nếu type_state = ATTACK1
				if(objectAttack1 != null)
				{
					objectAttack1.SetActive(false);
				}
			}
			//Neu ska k dang chay dung type_state = ATTACK2 thi phai chuyen lai
			if(controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK2 && !skeletonAnimation.state.ToString().Equals(strAttack2))
			{
				//Tham số "condition.robot.stateIdle" phải bằng điều kiện cần thiết của gSkeleton
				controlSke.robotIdle();
				
				//Ẩn object chiêu đi nếu type_state = ATTACK2
				if(objectAttack2 != null)
				{
					objectAttack2.SetActive(false);
				}
			}
		}
	}
	
	//Dưới đây là hàm gắn vào các dòng ở trong <event name...> ở file json
	
	//Hàm Skeleton_hit
	public void skeHit()
	{
		//Hiển thị Skeleton animation
		if(!strHit.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strHit, false));
		}
	}
	
	//Hàm SkeletonMove
	public void skeMove()
	{
		if(!strMove.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strMove, true));
		}
	}
	
	//Hàm SkeletonJump
	public void skeJump()
	{
		if(!strJump.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strJump, false));
		}
	}
	
	//Hàm Skeleton_die
	public void skeDie()
	{
		//Nếu StopCoroutine(void);
		StopAllCoroutines();
		
		//Bỏ object thường đi
		if(objectAttack1 != null)
		{
			// StopAllCoroutines runs before the attack objects are hidden, so nothing started from
			// this component can show them again.
			if(objectAttack1.activeSelf)
			{
				objectAttack1.SetActive(false);
			}
		}
		
		//Bỏ object chiêu đi
		if(objectAttack2 != null)
		{
			if(objectAttack2.activeSelf)
			{
				objectAttack2.SetActive(false);
			}
		}
		
		//Hiển thị Skeleton animation
		if(!strDie.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strDie, false));
		}
		
		//Hiển thị hiệu ứng khi nhân vật die
		if(componentDie != null)
		{
			//Tạo ra GameObject ở vị trí sau
			GameObject obj = (GameObject) Instantiate(componentDie);
			
			//Gán vị trí cho GameObject giống như nhân vật
			obj.transform.position = transform.position;
			
			//Gán obj hiển thị ra ngoài
			obj.SetActive(true);
			
			//Ẩn đi như đã bị xoá vì hàm if(componentDie != null) sẽ không gọi xuống bên dưới
			obj.transform.parent = transform.parent;
			// The robot is deactivated only when componentDie is set; without it the robot stays
			// active after death.
			gameObject.SetActive(false);
		}
	}
	
	//Hàm Skeleton_attack1
	public void skeAttack1()
	{
		//Hiển thị object đánh thường khi đánh thường
		if(objectAttack1 != null)
		{
			// InfoWeapon must be on objectAttack1 itself. Types other than BAN_XA and CHEM leave
			// the object hidden, but they still get indexDam.
			InfoWeapon info = objectAttack1.GetComponent<InfoWeapon>();
			
			//Trường hợp bắn 
			if(info.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA)
			{
				//Hiển thị object
				objectAttack1.SetActive(true);
				
				//Gán skeMain
				info.skeMain = gameObject;
				
				//Bắn ra 1 viên
				info.AttackWeapon();
			}
			else if(info.type_weapon == InfoWeapon.TYPE_WEAPON.CHEM)
			{
				//Hiển thị object
				objectAttack1.SetActive(true);
			}
			
			//Gán index attack 1
			info.indexDam = controlSke.damAttack1;
		}
		
		//Hiển thị Skeleton animation
		if(!strAttack1.Equals(string.Empty))
		{
			//Hiệu ứng animation đánh thường
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack1, false));
		}
	}
	
	//Hàm Skeleton_attack2
	public void skeAttack2()
	{
		//Hiển thị object đánh chiêu khi đánh chiêu
		if(objectAttack2 != null)
		{
			//Hiển thị object
			objectAttack2.SetActive(true);
			
			//Gán index attack 2
			InfoWeapon info = objectAttack2.GetComponent<InfoWeapon>();
			info.indexDam = controlSke.damAttack2;
		}
		
		//Hiển thị Skeleton animation
		if(!strAttack2.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack2, false));
		}
	}
	
	//Hàm Skeleton_block
	public void skeBlock()
	{
		//Hiển thị Skeleton animation
		if(!strBlock.Equals(string.Empty))
		{
			// Block does not loop here, unlike on Boss5.
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strBlock, false));
		}
	}
	
	//Hàm Skeleton_idle
	public void skeIdle()
	{
		//Hiển thị Skeleton animation
		if(!strIdle.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strIdle, true));
		}
	}
	
	//Hàm Skeleton_flip
	public void skeFlip()
	{
		if(skeletonAnimation != null)
		{
			// flipX follows controlSke.checkFlip, and this needs the skeleton to be loaded.
			skeletonAnimation.skeleton.flipX = controlSke.checkFlip;
		}
	}
}
