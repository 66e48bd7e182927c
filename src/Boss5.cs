using UnityEngine;
using System.Collections;

/// <summary>
/// Stationary boss. FixedUpdate pins it at x = 4 and caps y at 0.8. The normal attack and the two
/// skill attacks show their attack objects 0.5 s after the animation starts. Its death also starts
/// the end of the level.
/// </summary>
public class Boss5 : MonoBehaviour {
	//Gán component SkeletonAnimation trong class SkeletonAnimation trong file SkeletonAnimation.cs
	private SkeletonAnimation skeletonAnimation;
	
	//Gán object đánh thường được chứa bên trong
	public GameObject objectAttack1;
	
	//Gán object đánh chiêu được chứa bên trong
	public GameObject objectAttack2;
	
	public GameObject objectAttack3;
	
	/*
	 * GameObject hiển thị khi nhân vật bị giết (sẽ hiển thị trùng với vị trí nhân vật và sẽ bị xoá sau đó, nên bỏ bớt các component đã gắn trên nhân vật)
	 * Để tạo object chạy lên trước nhân vật thì gán component "FindIndex.cs", sau đó thả lên nhân vật cho trở nên hợp lý
	 */
	public GameObject componentR1Die;
	
	//Gán component ControlSke để điều khiển
	private ControlRobot controlSke;
	
	//Gán các string dùng
	private string strHit_1 = "hit";
	/// <summary>
	/// Names left as string.Empty are skipped by the guards in the ske methods, so skeMove and
	/// skeJump play nothing for this boss. updateTrangThaiSke compares the current state against
	/// these same fields, so changing a name here changes both what plays and what counts as still
	/// running.
	/// </summary>
	string	strMove_1 = string.Empty;
	string strWalk_1 = string.Empty;
	string strIdle_1 = "stand1";
	string	strJump_1 = string.Empty;
	string strAttack1_1 = "attack2";
	string strAttack2_1 = "attack3";
	string strAttack3_1 = "attack1";
	string	strDie = "dead";
	string strBlock_1 = "block";
	string	strEmpty = "<none>";
	
	private bool checkGian;
	
	//Khoảng cách nhảy của Boss5
	public float rangeNhay = 2.5f;
	
	void Start () {
		//Gán component
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		// Start uses controlSke without a null check, so a ControlRobot must sit on the same
		// object.
		controlSke = gameObject.GetComponent<ControlRobot>();
		
		//Mỗi nhân vật sẽ gọi hàm này trong hàm Update một lần, nếu hàm này đạt trạng thái là True sẽ dừng gọi hàm, nếu False sẽ gọi lại hàm trên.
		controlSke.setupSke = true;
		
		//Ẩn object đánh thường đi, kể cả đánh chiêu hoặc khi chém đánh thường xong cũng phải ẩn
		if(objectAttack1 != null)
		{		
			// Attack objects start hidden and are shown only by the attack coroutines.
			objectAttack1.SetActive(false);
		}
		
		if(objectAttack2 != null)
		{		
			objectAttack2.SetActive(false);
		}
		
		if(objectAttack3 != null)
		{		
			objectAttack3.SetActive(false);
		}
	}
	
	void FixedUpdate ()
    {
        // State sync runs before the position clamps on every physics step.
        updateTrangThaiSke();
		// Height cap: any y above 0.8 is cut back to 0.8.
		if(transform.position.y > 0.8f)
		{
			//Thiết lập nhân vật không bao giờ vượt quá độ cao 0.8
			transform.position = new Vector3(transform.position.x,0.8f,transform.position.z);
		}
		
		//Nếu chạy mà Velocity.x > 0 hoặc transform.position.x != 4f thì quay về trạng thái bình thường
		if(rigidbody.velocity.x > 0 || transform.position.x != 4f)
		{		
			// This pins the boss at x = 4. Any drift, including the 40000 push from skeHit, is
			// undone on the next physics step. Zeroing the whole velocity also clears its y and z
			// parts.
			rigidbody.velocity = Vector3.zero;
			transform.position = new Vector3(4f , transform.position.y, transform.position.z);
		}
	}
	
	/*
	 * Hàm lắng nghe trạng thái thay đổi của skeleton, nó quyết định nhân vật sẽ đi tiếp trạng thái nào
	 */
	private void updateTrangThaiSke()
	{
		// Each branch drops the boss back to idle once the animation its state expects is no
		// longer current. BLOCK is the exception: it ends when countTimeBlock reaches 0, not by
		// animation name. ATTACK2 accepts both the attack2 and attack3 animations because
		// attack3() also sets ATTACK2. In DIE, the boss is deactivated here rather than in skeDie.
		if(skeletonAnimation != null && controlSke != null)
		{
			//neu ska k chay dung type_state = move thi phai chuyen lai
			if(controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.HIT && !skeletonAnimation.state.ToString().Equals(strHit_1))
			{
				//Tham số "condition.robot.stateIdle" phải bằng điều kiện cần thiết của gSkeleton
				controlSke.robotIdle();
			}
			//Neu Ska k chay dung type_state = BLOCK thi phai chuyen lai
			if(controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.BLOCK && controlSke.countTimeBlock <= 0)
			{
				//Tham số "condition.robot.stateIdle" phải bằng điều kiện cần thiết của gSkeleton
				controlSke.robotIdle();
			}
			//Neu ska k dang chay dung type_state = ATTACK1 thi phai chuyen lai
			if(controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK1 && !skeletonAnimation.state.ToString().Equals(strAttack1_1))
			{
				//Tham số "condition.robot.stateIdle" phải bằng điều kiện cần thiết của gSkeleton
				controlSke.robotIdle();
			}
			//Neu ska k dang chay dung type_state = ATTACK2 thi phai chuyen lai
			if(controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.ATTACK2 && !skeletonAnimation.state.ToString().Equals(strAttack2_1) && !skeletonAnimation.state.ToString().Equals(strAttack3_1))
			{
				//Tham số "condition.robot.stateIdle" phải bằng điều kiện cần thiết của gSkeleton
				controlSke.robotIdle();
				
				//Ẩn object chiêu đi nếu type_state = ATTACK2 && !skeletonAnimation.state.ToString().Equals(strAttack2)
				if(objectAttack2 != null)
				{
					// The skill object is hidden whenever ATTACK2 ends, so it never stays visible
					// during idle.
					objectAttack2.SetActive(false);
				}
			}
			
			//Nếu nhân vật chết thì xoá nhân vật bỏ đi
			if(controlSke.type_state == ControlRobot.TYPE_STATE_ROBOT.DIE && skeletonAnimation.state.ToString().Equals(strEmpty))
			{
				//Xoá nhân vật
				gameObject.SetActive(false);

			}
		}
	}
	
	//Dưới đây là hàm gắn vào các dòng ở trong <event name...> ở file json
	
	//Hàm Skeleton_hit
	public void skeHit()
	{
		//Hiển thị Skeleton animation và gọi hàm này ở phần ControlRobot để quay về stateIdle cho nhân vật nếu timeState kết thúc
		if(!strHit_1.Equals(string.Empty))
		{
			// The hit animation does not loop, so updateTrangThaiSke returns the boss to idle once
			// it stops being the current state.
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strHit_1, false));
		}
		
		//Ẩn object chiêu đi
		if(objectAttack2 != null)
		{
			// A hit interrupts a skill attack, so its object is hidden at once.
			if(objectAttack2.activeSelf)
			{
				objectAttack2.SetActive(false);
			}
		}
		
		//Nhân vật bay ngược lại khi bị đánh
		rigidbody.AddForce(Vector3.right * 40000.0f);
	}
	
	//Hàm SkeletonMove
	public void skeMove()
	{
		if(!strMove_1.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strMove_1, true));
		}
	}
	
	//Hàm SkeletonJump
	public void skeJump()
	{
		if(!strJump_1.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strJump_1, false));
		}
	}
	
	//Hàm Skeleton_die
	public void skeDie()
	{
		//Âm thanh Boss die
		SoundManager.Instance.enemyDie();
		
		//Nếu StopCoroutine(void);
		StopAllCoroutines();
		
		//Bỏ object thường đi
		if(objectAttack1 != null)
		{
			// StopAllCoroutines runs first, so an attack coroutine still in its 0.5 s wait cannot
			// show an attack object after death.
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
		
		if(objectAttack3 != null)
		{
			if(objectAttack3.activeSelf)
			{
				objectAttack3.SetActive(false);
			}
		}
		
		//Hiển thị Skeleton animation
		if(!strDie.Equals(string.Empty))
		{
			// The dead animation does not loop. The boss object is deactivated later, by
			// updateTrangThaiSke while in DIE, not in this method.
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strDie, false));
		}
		
		//Hiển thị hiệu ứng khi nhân vật die
		if(componentR1Die != null)
		{
			//Tạo ra GameObject ở vị trí sau
			GameObject obj = (GameObject) Instantiate(componentR1Die);
			
			//Gán vị trí cho GameObject giống như nhân vật
			obj.transform.position = transform.position;
			
			//Gán obj hiển thị ra ngoài
			obj.SetActive(true);
			
			//Ẩn đi như đã bị xoá vì hàm if(componentR1Die != null) sẽ không gọi xuống bên dưới
			obj.transform.parent = transform.parent;
		}
		
		//Hiệu ứng end game
		ControlCreate.Instance.setupEndGameWhileBossDie();
	}
	
	//Hàm Skeleton_attack1
	public void skeAttack1()
	{
		// The coroutine delays the attack object until 0.5 s into the animation.
		StartCoroutine(attack1());
	}
	
	/// <summary>
	/// type_state and the attack animation are both set before the first yield. updateTrangThaiSke
	/// therefore never sees ATTACK1 paired with another animation and drops to idle early.
	/// </summary>
	IEnumerator attack1()
	{
		//Hiển thị Skeleton animation
		if(!strAttack1_1.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strIdle_1, true));
		}
		
		//Set para để hàm chuyển động quay về tác dụng
		controlSke.type_state = ControlRobot.TYPE_STATE_ROBOT.ATTACK1;
		if(!strAttack1_1.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack1_1, false));
		}
		
		//Dừng 0.5 giây
		yield return new WaitForSeconds(0.5f);
		
		//Hiển thị object đánh thường khi đánh thường
		if(objectAttack1 != null)
		{
			//Hiển thị object
			objectAttack1.SetActive(true);
			//Chuyển động trường hợp một là chém, trường hợp 2 là bắn
			if(objectAttack1.transform.childCount > 0)
			{
				// Every child must carry InfoWeapon, because the result of GetComponent is used
				// without a null check.
				foreach(Transform tr in objectAttack1.transform)
				{
					InfoWeapon info = tr.GetComponent<InfoWeapon>();
					info.lvParen = 1;
					
	    			//Trường hợp bắn 
	    			if(info.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA)
	    			{
						//Gán skeMain
						info.skeMain = gameObject;
						
						//Bắn ra 1 viên
						info.AttackBanTenLua();
					}
					else
					{
						//Hiển thị object
						objectAttack1.SetActive(true);
						// The first child that is not BAN_XA gets the damage and stops the loop;
						// later children are then not set.
						info.indexDam = controlSke.damAttack1;
						break;
					}
					
					//Gán index attack 1
					info.indexDam = controlSke.damAttack1;
				}
			}
		}
	}
	
	/// <summary>
	/// Same flow as attack1, except that ranged children fire through AttackWeapon and every child
	/// gets damAttack2.
	/// </summary>
	IEnumerator attack2()
	{
		//Hiển thị Skeleton animation
		if(!strAttack1_1.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strIdle_1, true));
		}
		
		//Set para để hàm chuyển động quay về tác dụng
		controlSke.type_state = ControlRobot.TYPE_STATE_ROBOT.ATTACK2;
		if(!strAttack2_1.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack2_1, false));
		}
		
		//Dừng 0.5 giây
		yield return new WaitForSeconds(0.5f);
		
		//Hiển thị object đánh chiêu khi đánh thường
		if(objectAttack2 != null)
		{
			//Hiển thị object
			objectAttack2.SetActive(true);
			
			//Chuyển động trường hợp một là chém, trường hợp 2 là bắn
			if(objectAttack2.transform.childCount > 0)
			{
				foreach(Transform tr in objectAttack2.transform)
				{
					InfoWeapon info = tr.GetComponent<InfoWeapon>();
					info.lvParen = 1;
					
	    			//Trường hợp bắn 
	    			if(info.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA)
	    			{
						//Gán skeMain
						info.skeMain = gameObject;
						
						//Bắn ra 1 viên
						info.AttackWeapon();
					}
					else
					{
						//Hiển thị object
						objectAttack2.SetActive(true);
					}
					
					//Gán index attack 2
					info.indexDam = controlSke.damAttack2;
				}
			}
		}
	}
	
	//Hàm Skeleton_attack2
	public void skeAttack2()
	{
		// The integer Random.Range excludes its upper bound, so xx is 1 or 2, giving an even split
		// between attack2 and attack3.
		int xx = Random.Range(1, 3);
		if(xx == 1)
		{
			StartCoroutine(attack2());
		}
		else
		{
			StartCoroutine(attack3());
		}
	}
	
	/// <summary>
	/// attack3 sets the ATTACK2 state, and the state check accepts its animation for that reason.
	/// Its InfoWeapon sits on objectAttack3 itself, and its damage uses damAttack1.
	/// </summary>
	IEnumerator attack3()
	{
		//Hiển thị Skeleton animation
		if(!strAttack1_1.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strIdle_1, true));
		}
		
		//Set para để hàm chuyển động quay về tác dụng
		controlSke.type_state = ControlRobot.TYPE_STATE_ROBOT.ATTACK2;
		if(!strAttack3_1.Equals(string.Empty))
		{
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strAttack3_1, false));
		}
		
		//Dừng 0.5 giây
		yield return new WaitForSeconds(0.5f);
		
		//Hiển thị object đánh chiêu khi đánh thường
		if(objectAttack3 != null)
		{
			//Hiển thị object
			objectAttack3.SetActive(true);
			
			//Chuyển động trường hợp một là chém, trường hợp 2 là bắn
				InfoWeapon info = objectAttack3.GetComponent<InfoWeapon>();
				// lvParen is 0 here, where InfoWeapon is on the object itself, and 1 in attack1
				// and attack2, where it is on a child.
				info.lvParen = 0;
    			//Trường hợp bắn 
    			if(info.type_weapon == InfoWeapon.TYPE_WEAPON.BAN_XA)
    			{
					//Gán skeMain
					info.skeMain = gameObject;
					
					//Bắn ra 1 viên
					info.AttackWeapon();
				}
				else if(info.type_weapon == InfoWeapon.TYPE_WEAPON.BOSS5_BAN_TU_MAT)
				{
					//Gán skeMain
					info.skeMain = gameObject;
					
					//Bắn ra 1 viên
					info.AttackBanTuMat();
				}
				else
				{
					//Hiển thị object
					objectAttack3.SetActive(true);
				}
				
				//Gán index attack 1
				info.indexDam = controlSke.damAttack1;
		}
	}
	
	//Hàm Skeleton_block
	public void skeBlock()
	{
		//Hiển thị Skeleton animation
		if(!strBlock_1.Equals(string.Empty))
		{
			// Block loops; updateTrangThaiSke ends it through countTimeBlock.
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strBlock_1, true));
		}
		
		//Bỏ object chiêu đi nếu đang hiển thị
		if(objectAttack2 != null)
		{
			if(objectAttack2.activeSelf)
			{
				objectAttack2.SetActive(false);
			}
		}
	}
	
	//Hàm Skeleton_idle
	public void skeIdle()
	{
		//Hiển thị Skeleton animation
		if(!strIdle_1.Equals(string.Empty))
		{
			// Idle loops until another ske method replaces track 0.
			controlSke.setTrackSke(skeletonAnimation.state.SetAnimation(0, strIdle_1, true));
		}
	}
	
	//Hàm Skeleton_flip
	public void skeFlip()
	{
	}
	
	//Nhảy khi bị dính chiêu
	IEnumerator nhayNguocLai()
	{
		controlSke.gameObject.GetComponent<CapsuleCollider>().enabled = false;
		controlSke.gameObject.rigidbody.AddForce(24000f, 0f, 0f);
		yield return new WaitForSeconds(0.3f);
		controlSke.gameObject.GetComponent<CapsuleCollider>().enabled = true;
	}
}
