/*
 * Drives a Spine-animated player on a Rigidbody, with a camera that follows it. Input calls
 * (actionJump, actionAttack, actionBlock, boActionBlock, useItemInGame) and Unity trigger and
 * collision callbacks set a TYPE_STATE, a horizontal drive value inputX and a set of flags.
 * FixedUpdate turns these into velocity, places the clamped camera and polls the Spine state to
 * return to RUN when an action animation ends. Every state change goes through a robotX method,
 * which sends a configured message name to sendMessageTarget and sets type_state. Hits go through
 * checkHitFromSke into hp, a hit freeze and, at zero hp, death. setupElement must run before
 * Start, because Start and every update read the skeletonAnimation and boxRaycasting that it
 * caches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine;

public class ControlPlayer : MonoBehaviour {
	/// <summary>
	/// Action state. It is assigned only by the robotX methods and read by updateRun, the attack,
	/// block and collision code and the animation-end polling. DIE is tested by actionAttack and
	/// actionBlock.
	/// </summary>
	public enum TYPE_STATE
	{
		RUN,	
		DAM_LEN,
		DAM_XUONG,
		DAM_THANG,
		BLOCK,
		HIT,
		IDEL,
		DIE
	};
	
	private WeaponScript[] weaponScriptOs;
	
	private SkeletonAnimation skeletonAnimation;
	
	/// <summary>
	/// Horizontal drive factor. FixedUpdate multiplies it, plus indexThangCuon, by speed.x to get x
	/// velocity. updateRun eases it toward 1 while running and up to 1.6 during DAM_THANG.
	/// </summary>
	public float inputX;
	private float inputY;
	/// <summary>
	/// Set by robotBlock and cleared by boActionBlock. While set, checkHitFromSke plays the block
	/// sound instead of taking hp.
	/// </summary>
	public bool checkBlock = false;
	/// <summary>
	/// True during the timed rise of a jump. actionJump sets it; updateJumpTrongLuc clears it after
	/// timeJumpMax seconds, and attacking, blocking or being hit clear it early.
	/// </summary>
	private bool checkNhayLen=false;	
	/// <summary>
	/// Jump-attack hitbox. It is shown only while rising and only when its InfoWeapon type is
	/// NORMAL.
	/// </summary>
	public GameObject attackJump;
	/// <summary>
	/// Parent of the two combo hitboxes, matched by the child names attackNgang1 and attackNgang2.
	/// The attack code enables the child for the current indexCombo and disables the rest.
	/// </summary>
	public GameObject attackThang;
	/// <summary>
	/// Disabled at the start of a rise and re-enabled whenever the rise ends, by timeout, attack,
	/// block or hit.
	/// </summary>
	public GameObject objectCheckLandT;
	
	private float positionXCamera=0.0f;
	private float positionYCamera=0.0f;

	public TrackEntry trackEntrySke;
	
	/// <summary>
	/// When false, checkHitFromSke ignores every hit.
	/// </summary>
	public bool canDie=true;
	
	public int hp=10;
	public int fullHp=10;
	
	private bool checkRoiXuong=true;
	/// <summary>
	/// Jump permission, cleared by actionJump. It comes back on landing (OnCollisionEnter), in
	/// boActionBlock, or when damage is taken.
	/// </summary>
	public bool checkActionJump=true;
	private bool checkMove=true;
	
	private bool checkAttackNgang=false;
	
	/// <summary>
	/// Base damage. setupElement copies it into every combo hitbox, and item boosts scale from it.
	/// </summary>
	public int damAttack=1;
	
	/// <summary>
	/// Damage value that updateTangAttack writes back into the hitboxes when an attack boost
	/// expires.
	/// </summary>
	public int damAttackThuc=1;
	
	/// <summary>
	/// Combo step, cycling 1..maxCombo. setupElement resets it to 1, so the first attack advances
	/// it to 2 and uses attackNgang2.
	/// </summary>
	public int indexCombo=1;
	
	/// <summary>
	/// Durations loaded into countTimeFreezeHit and countTimeFreezeAttack. While a counter is above
	/// zero, jumping and attacking are refused.
	/// </summary>
	public float timeFreezeHit=2.0f;
	public float timeFreezeAttack=2.0f;
	
	/// <summary>
	/// Level height used to cap the camera. Camera y never exceeds maxHeightScreen - 4.8, for
	/// example 11.54 gives 6.74. Start overrides it for map indices 1 to 5.
	/// </summary>
	public float maxHeightScreen=11.54f;
	
	public float timeNextEffectBody=2.0f;
	
	public TYPE_STATE type_state = TYPE_STATE.RUN;
	
	/// <summary>
	/// Receiver of the SendMessage calls made by DoSendMessage.
	/// </summary>
	public GameObject sendMessageTarget;
	public Camera camera;
	tk2dCamera tk2dCameraO;
	
	public GameObject componentDie;
	
	/// <summary>
	/// Method names sent on each state change. An empty name skips both the message and the
	/// skeleton pose reset.
	/// </summary>
	public string SendMessageAttackDamThangMethodName = string.Empty;
	public string SendMessageAttackDamXuongMethodName = string.Empty;
	public string SendMessageAttackDamLenMethodName = string.Empty;
	public string SendMessageIdleMethodName = string.Empty;
	public string SendMessageMoveMethodName = string.Empty;
	public string SendMessageHitMethodName = string.Empty;
	public string SendMessageBlockMethodName = string.Empty;
	public string SendMessageDieMethodName = string.Empty;
	
	/// <summary>
	/// Offsets subtracted from the player position to get the camera position before clamping.
	/// </summary>
	float rangeAfterCameraPX=1.5f;
	float rangeAfterCameraPY=0.7f;
	
	/// <summary>
	/// speed is the live value that items raise. speedThuc holds the base copy, taken in Start,
	/// that updateTangSpeed restores.
	/// </summary>
	public Vector2 speed = new Vector2(90, 90);
	public Vector2 speedThuc = new Vector2(90, 90);
	
	/// <summary>
	/// Time scale applied to attack track entries passed to setTrackSke with checkAttack true.
	/// </summary>
	public float speedAttack;
	
	float heTrongLuc=1.2f;
	float timeChangeTrongLuc=0.2f;
	
	/// <summary>
	/// Highest combo step; indexCombo wraps back to 1 past it.
	/// </summary>
	int maxCombo=2;
	
	public int maxPow;
	
	/// <summary>
	/// Wait before each combo hitbox is toggled. Start sets it to 0 for player P0 and 0.06 for P2;
	/// other players keep the inspector value.
	/// </summary>
	public float timeDelayAttack=0.05f;

	public ControlUi controlUI;
	public ControlBg controlBg;
	
	public BoxRaycasting boxRaycasting;

	/// <summary>
	/// Buffers one extra attack press made during DAM_THANG. updateCheckAttackNgang plays it when
	/// the current animation ends.
	/// </summary>
	private bool checkNhanCombo=false;
	
	public Transform objectMidGame;
	
	/// <summary>
	/// Length of the powered rise in seconds, counted by countTimeJump.
	/// </summary>
	public float timeJumpMax=1.0f;
	
	float countTimeFreezeHit=0.0f;
	float countTimeFreezeAttack=0.0f;	
	
	/// <summary>
	/// When true, updateRun forces inputX to 0. pausePlayer sets it at END_GAME.
	/// </summary>
	public bool isThangMay=false;
	/// <summary>
	/// Adds indexThangCuon (-0.9, or -1.5 in the vehicle modes) to the drive each physics step.
	/// </summary>
	public bool isThangCuonTien=false;

	/// <summary>
	/// Vehicle modes. Blocking is refused, nonzero drive is clamped to 0.8..1, a hit stops all
	/// actions, and zero hp destroys the vehicle instead of calling robotDie.
	/// </summary>
	public bool isNguoiMayBanXa=false;
	public bool isNguoiMayDanhGan=false;
	public GameObject objectDiemCanBang;
	
	//Item
	public GameObject objectEffectUseItem;
	
	public GameObject objectEffectUseSpeed;
	
	public GameObject objectEffectUseAttack1;
	public GameObject objectEffectUseAttack2;
	
	public GameObject objectEffectUseBlock;
	
	/// <summary>
	/// Clip name that CallAnim plays on objectEffectUseItem.
	/// </summary>
	string strIdItem="blood";
	
	/// <summary>
	/// Item effect durations in seconds, loaded into the countdown fields by useItemInGame.
	/// </summary>
	float timeActiveTangAttack=10;
	float timeActiveTangSpeed=10;
	float timeActiveBlockNho=5;
	float timeActiveBlockTo=10;
		
	
		//enemy
		public bool isBoss=false;

		/// <summary>
		/// True while listCollEnemy holds an enemy touched on the right side. It makes updateRun
		/// slow the drive to 0.
		/// </summary>
		public bool checkVaChamQuai=false;
		
		public bool checkVaChamBoss=false;

		/// <summary>
		/// Objects currently touching on the right. Update drops inactive ones and OnCollisionExit
		/// removes separated ones; each flag is cleared when its list empties.
		/// </summary>
		List<GameObject> listCollEnemy = new List<GameObject>();
		List<GameObject> listCollBoss = new List<GameObject>();
		
		public bool isEffectBody=false;
		float countTimeNextEffectBody=0.0f;
	
		bool checkEffectBody=false;
		
		float timeActiveBlockHienTai=4.0f;
		/// <summary>
		/// Shield item active. checkHitFromSke treats it like checkBlock until updateTimeBlockItem
		/// counts it out.
		/// </summary>
		bool isTimeBlock=false;
	
	public static List<string> listNgoaiLeSpine = new List<string>();
		
	/// <summary>
	/// Relies on setupElement having already run, because setupBeforeCamera and the last line use
	/// the cached camera and skeleton. Map indices outside 1 to 5 keep the inspector height.
	/// </summary>
	void Start () {	
		if (CreateMapDuoiDat.indexMap1 == 1 || CreateMapDuoiDat.indexMap1 == 2)
			maxHeightScreen = 11.54f;
		else
		if (CreateMapDuoiDat.indexMap1 == 3)
			maxHeightScreen = 9.51f;
		else
		if (CreateMapDuoiDat.indexMap1 == 4)
			maxHeightScreen = 14.18f;
		else
		if (CreateMapDuoiDat.indexMap1 == 5)
			maxHeightScreen = 9.38f;
		
		// Snaps the camera onto the player at once, instead of waiting for the first FixedUpdate.
		setupBeforeCamera ();
		
		// Base copy taken before any item can raise speed; updateTangSpeed restores from it.
		speedThuc = new Vector2(speed.x, speed.y);
		
		if (ControlCreate.idPlayer == ControlCreate.ID_PLAYER.P0)
			timeDelayAttack = 0.0f;
		else
			if (ControlCreate.idPlayer == ControlCreate.ID_PLAYER.P2)
				timeDelayAttack = 0.06f;
		
		skeletonAnimation.skeleton.isPlayer = true;
	}
	
	/// <summary>
	/// Caches components and primes the hitboxes. Each child of attackThang must carry an
	/// InfoWeapon on itself or a descendant, or the indexDam assignment throws.
	/// </summary>
	public void setupElement () 
	{
		objectMidGame = transform.parent;
		
		if(attackJump!=null)
		{
			attackJump.SetActive(false);
		}
		
		if(attackThang!=null)
		{
			foreach(Transform tr in attackThang.transform)
			{
				InfoWeapon infoWeapon = tr.GetComponent<InfoWeapon>();
				if(infoWeapon==null)
				{
					infoWeapon = tr.GetComponentInChildren<InfoWeapon>();	
				}
				infoWeapon.indexDam = damAttack;
				
				//bom
				if(!isNguoiMayBanXa && !isNguoiMayDanhGan)
				{
					// The hit-effect parent is set only outside the vehicle modes.
					infoWeapon.diemEffectVaCham.midGame = objectMidGame;
				}
			}
			indexCombo = 1;
			
			attackThang.SetActive(false);
		}
		
		tk2dCameraO = camera.GetComponent<tk2dCamera>();
		weaponScriptOs= GetComponentsInChildren<WeaponScript>();
		
		skeletonAnimation = GetComponent<SkeletonAnimation>();		
		
		// Current entry on Spine track 0 at setup time.
		trackEntrySke = skeletonAnimation.state.GetCurrent(0);
			
		if(objectCheckLandT!=null)
		{
			objectCheckLandT.SetActive(false);
		}
		
		boxRaycasting = gameObject.GetComponent<BoxRaycasting>();
	}
	
	/// <summary>
	/// Blinks skeleton alpha between 0.3 and 1 at 3 per second for timeNextEffectBody seconds,
	/// then sets alpha back to 1.
	/// </summary>
	void updateEffectBody()
	{
		if(isEffectBody)
		{
			if(countTimeNextEffectBody>=timeNextEffectBody)
			{
				countTimeNextEffectBody=0.0f;
				skeletonAnimation.skeleton.a=1;
								
				isEffectBody = false;
				return;
			}
			else
			{
				countTimeNextEffectBody+=Time.deltaTime;
			}
			
			if(skeletonAnimation.skeleton!=null)
			{
				// The direction flag flips at the bounds. At 3 units per second, alpha takes about
				// 0.23 s to fall from 1 to 0.3 and the same to rise again.
				if(skeletonAnimation.skeleton.a>=1)
				{
					checkEffectBody = true;	
				}
				else
				if(skeletonAnimation.skeleton.a<=0.3f)
				{
					checkEffectBody = false;	
				}
				
				if(checkEffectBody)
				{
					skeletonAnimation.skeleton.a-=Time.deltaTime*3;
				}
				else
				{
					skeletonAnimation.skeleton.a+=Time.deltaTime*3;
				}
			}
		}
	}
	/// <summary>
	/// Per frame: blink effect, the two freeze counters counting down, pruning of dead contacts and
	/// rise timing. Physics and the camera are handled in FixedUpdate.
	/// </summary>
	void Update () {
		updateEffectBody ();
		
		// Resets the rotation to identity when the quaternion's x component exceeds xR.
		if(gameObject.transform.rotation.x>xR)
			transform.rotation = Quaternion.identity;
		
		// Counters run down past zero to a small negative value; callers test them with <= 0.
		if(countTimeFreezeHit>0)
		{
			countTimeFreezeHit-=Time.deltaTime;
		}
		
		if(countTimeFreezeAttack>0)
		{
			countTimeFreezeAttack-=Time.deltaTime;
		}
			
		// Walks backward so removing an entry does not shift the ones still to be checked. The
		// contact flag is cleared when the last entry goes.
		for(int i = listCollEnemy.Count-1;i>=0;i--)
		{
			if(!listCollEnemy[i].activeSelf)
			{
				listCollEnemy.Remove(listCollEnemy[i]);
				
				if(listCollEnemy.Count==0)
				{
					checkVaChamQuai=false;
				}
			}
		}
		
		for(int i = listCollBoss.Count-1;i>=0;i--)
		{
			if(!listCollBoss[i].activeSelf)
			{
				listCollBoss.Remove(listCollBoss[i]);
				
				if(listCollBoss.Count==0)
				{
					checkVaChamBoss=false;
				}
			}
		}
		
		updateJumpTrongLuc ();
	}
	
	/// <summary>
	/// Releases the right-side wall stop once an enemy or boss contact takes over, or once the
	/// raycaster no longer reports a collision on the right.
	/// </summary>
	void updateVaChamBen()
	{
		if(checkLandRight)
		{
			if(checkVaChamQuai || checkVaChamBoss || !boxRaycasting.collisionRight)
			{
				checkLandRight=false;
			}
		}
	}	
	
	/// <summary>
	/// Times the rise. Each time countTimeTrongLuc passes timeChangeTrongLuc (0.2 s), heTrongLuc
	/// drops by that same 0.2. When timeJumpMax is reached, the rise ends and falling begins.
	/// </summary>
	void updateJumpTrongLuc ()
	{
		if(checkNhayLen)
		{
			if(countTimeJump<timeJumpMax)
			{
				countTimeJump+=Time.deltaTime;
				
				inputY = 1;
				
				if(countTimeTrongLuc<timeChangeTrongLuc)
				{
					countTimeTrongLuc+=Time.deltaTime;
				}
				else
				{
					countTimeTrongLuc = countTimeTrongLuc - timeChangeTrongLuc;
					heTrongLuc-=timeChangeTrongLuc;
				}
			}
			else
			{
				// End of the rise. RUN is restored unless a horizontal attack started mid-air, so
				// that animation keeps playing.
				heTrongLuc= 1f;
				countTimeTrongLuc=0;
				
				if(objectCheckLandT!=null)
				{
					objectCheckLandT.SetActive(true);
				}
				
				if(type_state!=TYPE_STATE.DAM_THANG )
				{					
					robotMove();
				}
	
				if(attackJump!=null)
				{
					attackJump.SetActive(false);
				}
				
				checkNhayLen=false;
				checkRoiXuong = true;
				
				countTimeJump=0;
				heightJumpNow=0;
			}			
		}
	}
	
	/// <summary>
	/// Sets inputY for falling, using a smaller value of -0.2 on an upward slope.
	/// </summary>
	void updateXuongTrongLuc ()
	{
		if(checkRoiXuong)
		{
			if(checkLandNghiengLen)
			{
				inputY = -0.2f;
			}
			else
			{
				inputY = -1f;
			}
		}
		else	
			if(checkNhayLen)
			{
				inputY = 0.0f;
			}
			else
			{
				inputY = 0.0f;
			}
	}
	
	/// <summary>
	/// Item timers run first, then updateRun sets inputX, and only then is velocity written, so the
	/// drive used is from this step.
	/// </summary>
	void FixedUpdate () 
	{
		updateTangAttack ();
		updateTangSpeed ();
		updateTimeBlockItem ();
		
		if ( GetComponent<Rigidbody>().IsSleeping() )
   			GetComponent<Rigidbody>().WakeUp();	

		updateRun ();
		// Caps the fall speed: once y velocity reaches -8 or lower it is reset to -7. Example:
		// inputX 1, speed.x 90 and indexThangCuon -0.9 give an x velocity of 9.
		if(GetComponent<Rigidbody>().velocity.y<=-8)
		{
			GetComponent<Rigidbody>().velocity = new Vector2((inputX +indexThangCuon)* speed.x, -7);
		}
		else
		{
			GetComponent<Rigidbody>().velocity = new Vector2((inputX +indexThangCuon)* speed.x, GetComponent<Rigidbody>().velocity.y);
		}
		
		// Publishes the x velocity through the static ControlBg.speed.
		ControlBg.speed = GetComponent<Rigidbody>().velocity.x;
		
		// Boss camera. Map 4 follows x only with y pinned at 0. Map 5 keeps the camera at the
		// origin and clamps the player x to 0.8..7.2. Other boss maps leave the camera values from
		// the previous step.
		if(isBoss)
		{
			if(CreateMapDuoiDat.indexMap1==4)
			{
				positionXCamera = transform.position.x-rangeAfterCameraPX;
				positionYCamera = 0.0f;
			}
			else
			if(CreateMapDuoiDat.indexMap1==5)
			{
				positionXCamera = 0.0f;
				positionYCamera = 0.0f;
				
				if(transform.position.x<0.8f)
				{
					transform.position = new Vector3(0.8f,transform.position.y,transform.position.z);
				}
				else
				if(transform.position.x>7.2f)
				{
					transform.position = new Vector3(7.2f,transform.position.y,transform.position.z);
				}
			}
		}
		else
		{
			positionXCamera = transform.position.x-rangeAfterCameraPX;
			positionYCamera = transform.position.y-rangeAfterCameraPY;
		}
		
		// Clamps to the level. Example: maxHeightScreen 9.51 caps y at 4.71, and a player at y 2
		// gives 2 - 0.7 = 1.3.
		if(positionXCamera<0)
		{
			positionXCamera = 0.0f;
		}
		
		if(positionYCamera<0)
		{
			positionYCamera = 0.0f;
		}
		
		if(positionYCamera>maxHeightScreen-4.8f)
		{
			positionYCamera = maxHeightScreen-4.8f;
		}
		
		// State polling runs after the move. The camera is placed last, so it uses this step's
		// clamped values.
		updateCheckAttackNgang();
		updateHit();
		updateHitAnim();
		
		updateVaChamBen();		
		
		camera.gameObject.transform.position = new Vector3(positionXCamera, positionYCamera, camera.gameObject.transform.position.z);
	}
	
	/// <summary>
	/// Same follow-and-clamp as the non-boss branch of FixedUpdate, applied once immediately.
	/// </summary>
	public void setupBeforeCamera () 
	{
		positionXCamera = transform.position.x-rangeAfterCameraPX;
		positionYCamera = transform.position.y-rangeAfterCameraPY;
		
		if(positionXCamera<0)
		{
			positionXCamera = 0.0f;
		}
		
		if(positionYCamera<0)
		{
			positionYCamera = 0.0f;
		}
		
		if(positionYCamera>maxHeightScreen-4.8f)
		{
			positionYCamera = maxHeightScreen-4.8f;
		}
		
		camera.gameObject.transform.position = new Vector3(positionXCamera, positionYCamera, camera.gameObject.transform.position.z);
	}
	
	/// <summary>
	/// Length of the checkDayLui window started by SetHitOrBlockDayLui.
	/// </summary>
	float timeDayLui = 1.0f;
	
	/// <summary>
	/// inputY selection as in updateXuongTrongLuc, but without the slope case.
	/// </summary>
	void UpdateRoiXuong ()
	{
		if(checkRoiXuong)
		{
			inputY = -1.0f;
		}
		else	
			if(checkNhayLen)
		{
			inputY = 0.0f;
		}
		else
		{
			inputY = 0.0f;
		}
	}
	
	/// <summary>
	/// Attack entries take speedAttack as their time scale, so attack animations play at that rate.
	/// Other entries are stored unchanged.
	/// </summary>
	public void setTrackSke (TrackEntry trackEntryNew, bool checkAttack ) 
	{
		if(checkAttack)
		{
			trackEntryNew.timeScale  = speedAttack;			
			trackEntrySke = trackEntryNew;
		}
		else
		{
			trackEntrySke = trackEntryNew;
		}
	}	
	
	public void setTrackSke (TrackEntry trackEntryNew ) 
	{
		trackEntrySke = trackEntryNew;
	}
	
	/// <summary>
	/// Needs no rise in progress, jump permission and no hit freeze. A jump always enters DAM_LEN,
	/// and a horizontal attack in progress is cancelled.
	/// </summary>
	public void actionJump () 
	{
		if(!checkNhayLen && checkActionJump)
		{
			if(countTimeFreezeHit<=0)
			{
				heTrongLuc= 1.2f;
				countTimeTrongLuc=0;
				
				checkActionJump=false;
		
				checkNhayLen=true;
				checkRoiXuong = false;
				
				if(type_state==TYPE_STATE.DAM_THANG )
				{
					checkAttackNgang=false;
					attackThang.SetActive(false);
				}
				
				robotAttackJump();
				
				if(objectCheckLandT!=null)
				{
					objectCheckLandT.SetActive(false);
				}
				
				if(attackJump!=null)
				{
					InfoWeapon infoWeapon = attackJump.GetComponent<InfoWeapon>();
					// Only a NORMAL weapon shows the jump hitbox; BAN_XA and any other types leave
					// it hidden.
					if(infoWeapon.type_weapon!=InfoWeapon.TYPE_WEAPON.BAN_XA)
					{
						if(infoWeapon.type_weapon==InfoWeapon.TYPE_WEAPON.NORMAL)
						{
							attackJump.SetActive(true);
						}
						
					}
				}
				
				// The impulse runs in a coroutine so checkStartJump can be held false for 0.2 s
				// after takeoff.
				StartCoroutine (addForceJump());
			}
		}
	}
	
	/// <summary>
	/// Offset added to inputX before scaling by speed.x; updateRun sets it from isThangCuonTien.
	/// </summary>
	float indexThangCuon =0;
	/// <summary>
	/// Picks the drive by priority: locked, then HIT (-0.5), BLOCK (0), DAM_THANG, wall on the
	/// right, boss contact (0.1), enemy contact, and free running last. Vehicle and conveyor
	/// adjustments are applied afterward.
	/// </summary>
	void updateRun () 
	{		
		if(isThangMay)
		{
			inputX = 0;
		}
		else
			if(type_state==TYPE_STATE.HIT)
			{
				inputX = -0.5f;
			}
			else
				if(type_state==TYPE_STATE.BLOCK)
				{
					inputX = 0.0f;
				}
				else
					if(type_state==TYPE_STATE.DAM_THANG)
					{
						// Attack lunge: rises at 2 per second to a cap of 1.6, for example from 1
						// to 1.6 in 0.3 s. Any wall or enemy contact drops it to 0.
						if(!checkLandRight && !checkVaChamBoss && !checkVaChamQuai)
						{
							if(inputX<1.6f)
							{						
								inputX += Time.deltaTime*2;
							}
							else
							{
								inputX = 1.6f;
							}
						}
						else
						{
							inputX = 0;
						}
					}
					else
						if(checkLandRight)
						{														
							// A wall blocks forward drive only; a negative value such as the hit
							// recoil is kept.
							if(inputX>0)
							{
								inputX = 0;
							}
						}
						else
							if(checkVaChamBoss)
							{
								inputX = 0.1f;
							}
							else
								if(checkVaChamQuai)
								{							
									if(inputX>0)
									{
										inputX-=Time.deltaTime;
									}	
									else
									{
										inputX=0;
									}
								}
								else
									if(inputX < 1)
									{		
										// Free running: rises at 1 per second toward 1, and falls
										// at 3 per second back to 1. After an attack at 1.6, that
										// takes 0.2 s.
										inputX += Time.deltaTime;
									}
									else
										if(inputX > 1)
										{
											inputX -= Time.deltaTime*3;
											
											if(inputX<1)
											{
												inputX = 1f;
											}
										}
										else
										{
											inputX = 1;
										}
		
		
		// Any nonzero value is forced into 0.8..1. For example, the HIT recoil of -0.5 becomes 0.8
		// and the attack lunge of 1.6 becomes 1.
		if(isNguoiMayBanXa || isNguoiMayDanhGan)
		{
			if(inputX ==0.0f)
			{
				inputX =0.0f;
			}
			else
			if(inputX > 1)
			{
				inputX = 1;
			}
			else
			if(inputX < 0.8f)
			{				
				inputX = 0.8f;
			}
		}
		
		if(isThangCuonTien)
		{
			if(isNguoiMayBanXa || isNguoiMayDanhGan)
			{
				indexThangCuon = -1.5f;
			}
			else
			{
				indexThangCuon = -0.9f;
			}
		}
		else
		{
			indexThangCuon = 0;
		}
		
		
	}
	bool checkStartJump=false;
	/// <summary>
	/// Zeroes velocity before the 15000 upward force, so jump height does not depend on prior
	/// motion.
	/// </summary>
	IEnumerator  addForceJump()
	{			
		gameObject.GetComponent<CapsuleCollider>().enabled =false;
		
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		
		SoundManager.Instance.playerJump();
		
		GetComponent<Rigidbody>().AddForce(0, 15000, 0);
		
		gameObject.GetComponent<CapsuleCollider>().enabled =true;
		
		checkStartJump = false;
		
		// Until this wait ends, OnCollisionEnter does not treat contacts as a landing, so the
		// ground left at takeoff does not restore the jump.
		yield return new WaitForSeconds(0.2f);
		
		checkStartJump = true;
	}
	
	/// <summary>
	/// Attack input. The work runs as a coroutine because hitbox switching waits timeDelayAttack
	/// between steps.
	/// </summary>
	public void actionAttack()
	{
		StopCoroutine("actionAttackThat");
			
		StartCoroutine(actionAttackThat());
	}
	
	/// <summary>
	/// Refused while dead, hit-frozen or attack-frozen. Outside DAM_THANG it cancels any rise,
	/// advances the combo and enables the matching hitbox. Inside DAM_THANG it only buffers one
	/// follow-up.
	/// </summary>
	IEnumerator actionAttackThat()
	{		
		if(type_state!=TYPE_STATE.DIE)
		{
			if(countTimeFreezeHit<=0)
			{
				if(countTimeFreezeAttack<=0)
				{
					if(type_state!=TYPE_STATE.DAM_THANG)
					{ 
						// Attacking during the rise ends it at once, as if the jump timer had
						// expired.
						if(type_state==TYPE_STATE.DAM_LEN)
						{
							if(attackJump!=null)
							{
								attackJump.SetActive(false);
							}
							
							checkNhayLen=false;
							checkRoiXuong=true;
			
							countTimeJump=0;
							heightJumpNow=0;
							
							if(objectCheckLandT!=null)
							{
								objectCheckLandT.SetActive(true);
							}
						}
						
						checkAttackNgang = true;
						
						// Wraps past maxCombo: from 1 the step goes to 2 (attackNgang2), and from
						// 2 it goes to 3, which resets to 1 (attackNgang1).
						indexCombo++;
						
						if(indexCombo>maxCombo)
						{
							indexCombo = 1;
						}
						
						SoundManager.Instance.attackPlayer();
						
						robotAttackThang();
						if(attackThang!=null)
						{
							if(indexCombo==1)
							{
								foreach(Transform tr in attackThang.transform)
								{																		
									if(tr.gameObject.name.Equals("attackNgang1"))
									{
										if(!tr.gameObject.activeSelf)
										{
											yield return new WaitForSeconds(timeDelayAttack);
											
											// A BAN_XA child is fired through its InfoWeapon
											// instead of being shown. Which call is used depends
											// on ControlCreate.idVehicle, and other vehicles fire
											// nothing.
											if(tr.GetComponent<InfoWeapon>()!=null  && tr.GetComponent<InfoWeapon>().type_weapon==InfoWeapon.TYPE_WEAPON.BAN_XA)
											{												
												if(ControlCreate.idVehicle== ControlCreate.ID_VEHICLES.CAR_POLICE1)
												{
													tr.GetComponent<InfoWeapon>().skeMain = gameObject;
													tr.GetComponent<InfoWeapon>().lvParen = 1;
													tr.GetComponent<InfoWeapon>().AttackCarPolicePlayer();
												}
												else
												if(ControlCreate.idVehicle== ControlCreate.ID_VEHICLES.MONSTER1)
												{
													tr.GetComponent<InfoWeapon>().skeMain = gameObject;
													tr.GetComponent<InfoWeapon>().lvParen = 1;
													tr.GetComponent<InfoWeapon>().AttackWeapon(3.0f);
												}
												
											}
											else																
											{
												tr.gameObject.SetActive(true);	
											}
											
											
																					
										}
									}
									else
									{
										// Every other active child is hidden, each after its own
										// timeDelayAttack wait.
										if(tr.gameObject.activeSelf)
										{
											yield return new WaitForSeconds(timeDelayAttack);
											tr.gameObject.SetActive(false);
										}
									}
								}
							}
							else
							{
								foreach(Transform tr in attackThang.transform)
								{
									if(tr.gameObject.name.Equals("attackNgang2"))
									{
										if(!tr.gameObject.activeSelf)
										{											
											yield return new WaitForSeconds(timeDelayAttack);
											
											if(tr.GetComponent<InfoWeapon>()!=null && tr.GetComponent<InfoWeapon>().type_weapon==InfoWeapon.TYPE_WEAPON.BAN_XA)
											{
												
												if(ControlCreate.idVehicle== ControlCreate.ID_VEHICLES.CAR_POLICE1)
												{
													tr.GetComponent<InfoWeapon>().skeMain = gameObject;
													tr.GetComponent<InfoWeapon>().lvParen = 1;
													tr.GetComponent<InfoWeapon>().AttackCarPolicePlayer();
												}
												else
												if(ControlCreate.idVehicle== ControlCreate.ID_VEHICLES.MONSTER1)
												{
													tr.GetComponent<InfoWeapon>().skeMain = gameObject;
													tr.GetComponent<InfoWeapon>().lvParen = 1;
													tr.GetComponent<InfoWeapon>().AttackWeapon(3.0f);
												}
												
											}
											else																
											{
												tr.gameObject.SetActive(true);	
											}

										}
									}
									else
									{
										if(tr.gameObject.activeSelf)
										{
											yield return new WaitForSeconds(timeDelayAttack);
											tr.gameObject.SetActive(false);
										}
									}
								}
							}
							// The parent is enabled only after the children are chosen. The attack
							// freeze then starts.
							attackThang.SetActive(true);
							
							countTimeFreezeAttack = timeFreezeAttack;
						}
					}
					else
					{
						// Only the first extra press counts. checkNhanCombo blocks further steps
						// until updateCheckAttackNgang consumes it.
						if(!checkNhanCombo)
						{
							indexCombo++;
							
							if(indexCombo>maxCombo)
							{
								indexCombo = 1;
							}
							
							checkNhanCombo = true;
							
							countTimeFreezeAttack = timeFreezeAttack;
						}
					}
				}
			}
		}
	}
	
	void updateCheckAttackNgang ()
	{		
		if(type_state==TYPE_STATE.DAM_THANG)
		{			
			if(skeletonAnimation.state.ToString().Equals("<none>"))
			{
				skeletonAnimation.state.TimeScale = 1;
				
				// With no buffered press, the hitboxes are hidden and the state returns to RUN.
				if(!checkNhanCombo)
				{
					robotMove();
					
					checkAttackNgang = false;
					
					attackThang.SetActive(false);
				}
				else
				{
					SoundManager.Instance.attackPlayer();
					
					robotAttackThang();
					
					if(indexCombo==2)
					{
						foreach(Transform tr in attackThang.transform)
						{
							if(tr.gameObject.name.Equals("attackNgang2"))
							{
								if(!tr.gameObject.activeSelf)
								{
									tr.gameObject.SetActive(true);
								}
							}
							else
							{
								if(tr.gameObject.activeSelf)
								{
									tr.gameObject.SetActive(false);
								}
							}
						}
					}
					else
					{
						if(indexCombo==1)
						{
							foreach(Transform tr in attackThang.transform)
							{
								if(tr.gameObject.name.Equals("attackNgang1"))
								{
									if(!tr.gameObject.activeSelf)
									{
										tr.gameObject.SetActive(true);
									}
								}
								else
								{
									if(tr.gameObject.activeSelf)
									{
										tr.gameObject.SetActive(false);
									}
								}
							}
						}					
					}					
					attackThang.SetActive(true);
					
					checkNhanCombo = false;
				}
			}
		}
	}
	
	/// <summary>
	/// HIT ends when its animation finishes; countTimeFreezeHit keeps running separately.
	/// </summary>
	void updateHitAnim()
	{
		if(type_state==TYPE_STATE.HIT)
		{
			if(skeletonAnimation.state.ToString().Equals("<none>"))
			{
				robotMove();
			}
		}
	}
	
	/// <summary>
	/// Rise timing like updateJumpTrongLuc, without the heTrongLuc steps or the DAM_THANG
	/// exception.
	/// </summary>
	void updateNhayLen ()
	{
		if(checkNhayLen)
		{
			if(countTimeJump<timeJumpMax)
			{
				countTimeJump+=Time.deltaTime;
				
				inputY = 1;
			}
			else
			{
				if(objectCheckLandT!=null)
				{
					objectCheckLandT.SetActive(true);
				}
				robotMove();
				
				if(attackJump!=null)
				{
					attackJump.SetActive(false);
				}
				
				checkNhayLen=false;
				checkRoiXuong=true;

				countTimeJump=0;
				heightJumpNow=0;
			}			
		}
	}
	
	/// <summary>
	/// Refused while dead or in the vehicle modes. It cancels a rise or hides the horizontal hitbox
	/// before entering BLOCK.
	/// </summary>
	public void actionBlock()
	{	
		
		if(type_state!=TYPE_STATE.DIE && !isNguoiMayBanXa && !isNguoiMayDanhGan)
		{
			if(type_state==TYPE_STATE.DAM_LEN)
			{
				if(attackJump!=null)
				{
					attackJump.SetActive(false);
				}
				
				checkNhayLen=false;
				checkRoiXuong=true;
			
				countTimeJump=0;
				heightJumpNow=0;
				
				if(objectCheckLandT!=null)
				{
					objectCheckLandT.SetActive(true);
				}
			}
			else
			if(type_state==TYPE_STATE.DAM_THANG)
			{				
				checkAttackNgang=false;
				attackThang.SetActive(false);
			}
			
			robotBlock();
		}
	}	
	
	/// <summary>
	/// Block release. It restores jump permission and returns to RUN only if the state is still
	/// BLOCK.
	/// </summary>
	public void boActionBlock()
	{
		checkActionJump=true;
		
		checkBlock = false;
		
		if(type_state==TYPE_STATE.BLOCK)
		{
			robotMove();
		}
	}
	
	/// <summary>
	/// Runs while canHit is false. It pulses the g and b channels between 0.1 and 1 at 5 per
	/// second, leaving r, for timeNextHit seconds, then restores white and allows hits again. A
	/// pulse from 1 to 0.1 takes about 0.18 s.
	/// </summary>
	void updateHit ()
	{
		if(!canHit)
		{
			
			if(countTimeNextHit>=timeNextHit)
			{
				countTimeNextHit=0.0f;
				skeletonAnimation.skeleton.r=1;
				skeletonAnimation.skeleton.g=1;
				skeletonAnimation.skeleton.b=1;				
				canHit = true;
				return;
			}
			else
			{
				countTimeNextHit+=Time.deltaTime;
			}
			
			if(skeletonAnimation.skeleton!=null)
			{
				if(skeletonAnimation.skeleton.g>=1)
				{
					checkC = true;	
				}
				else
				if(skeletonAnimation.skeleton.g<=0.1f)
				{
					checkC = false;	
				}
				
				if(checkC)
				{
					skeletonAnimation.skeleton.g-=Time.deltaTime*5;
					skeletonAnimation.skeleton.b-=Time.deltaTime*5;
				}
				else
				{
					skeletonAnimation.skeleton.g+=Time.deltaTime*5;
					skeletonAnimation.skeleton.b+=Time.deltaTime*5;
				}
			}
		}
	}
	
	/// <summary>
	/// Direction of the hit pulse: true while g and b are falling.
	/// </summary>
	bool checkC=false;
	bool canHit=true;
	/// <summary>
	/// Length in seconds of the window after a hit during which further hits are ignored.
	/// </summary>
	public float timeNextHit = 1.5f;
	float countTimeNextHit=0.0f;
	
	/// <summary>
	/// Called from both trigger and collision enter and stay, so continued contact can hit again as
	/// soon as canHit returns. Example: hp 10 and indexDam 3 give 7, then robotHit closes hits for
	/// 1.5 s.
	/// </summary>
	void checkHitFromSke (Collider col)
	{
		if(canHit)
		{
			if(canDie)
			{
				MoTaVatThe infoVatThe = col.gameObject.GetComponent<MoTaVatThe>();
				if(infoVatThe!=null)
				{
					if(infoVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.AttackEnemy || infoVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.AttackBossEnemy || 
						infoVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Bay_min	|| infoVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Cot_set)
					{
						InfoWeapon infoWeapon = col.gameObject.GetComponent<InfoWeapon>();
						
						if(infoWeapon!=null)
						{
							// Blocking or the shield absorbs the hit without hp loss or a hit
							// state. The TU_SAT check below still runs.
							if(!checkBlock && !isTimeBlock)
							{
								if(infoWeapon.indexDam>0)
								{
									hp-=infoWeapon.indexDam;
									SoundManager.Instance.playerHit();
									checkActionJump=true;
									
									if(controlUI!=null)
									{
										controlUI.setHP(hp);
									}
								}
								
								// Tested even when indexDam is 0, so an hp already at or below 0
								// ends the game on any such contact.
								if(hp<=0)
								{
									if(isNguoiMayBanXa || isNguoiMayDanhGan)
									{
										ControlCreate.Instance.destroyVehicle();
									}
									else
									{
										robotDie();
									}
									
								}
								else
								{
									robotHit(infoVatThe.typeVatThe);
									
									// A boss attack also starts the checkDayLui window.
									if(infoVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.AttackBossEnemy)
									{
										StartCoroutine(SetHitOrBlockDayLui());
									}
								}
								
							}
							else
							{
								SoundManager.Instance.playerDoThanhCong();
							}
							
							// A TU_SAT weapon makes the ControlRobot on its parent die, whether or
							// not the hit was blocked.
							if(infoWeapon.type_weapon==InfoWeapon.TYPE_WEAPON.TU_SAT)
							{
								col.transform.parent.GetComponent<ControlRobot>().robotDie();
							}
						}
					}
				}	
			}
		}
	}
	
	/// <summary>
	/// Runs the hit check first, then handles item and elevator triggers.
	/// </summary>
	void OnTriggerEnter (Collider col) 
	{		
			checkHitFromSke(col);
		
		MoTaVatThe infoVatThe = col.gameObject.GetComponent<MoTaVatThe>();
		if(infoVatThe!=null)
		{
			if(infoVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Item_MuaBom)
			{
				MuaBom muaBom = col.transform.parent.GetComponent<MuaBom>(); 
				muaBom.goiBoom();
			}
			else
			if(infoVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.ThangMayMap5)
			{
				// Starts this elevator only if it is neither finished nor running, then puts the
				// player in BLOCK.
				ThangMayMap5 thangMay =col.gameObject.GetComponent<ThangMayMap5>();
				if(!thangMay.koHoatDongNua)
				{
					if(!thangMay.active)
					{
						thangMay.controlPlayer = this;						
						thangMay.startThangMay();
						
						robotBlock();						
					}
				}
			}	
		}
	}
	void OnTriggerStay (Collider col) 
	{
		checkHitFromSke(col);
	}
	
	void OnCollisionStay(Collision col) 
	{
		checkHitFromSke (col.collider);
	}
	
	float xR;
	float countTimeTrongLuc=0;
	/// <summary>
	/// Sorts contacts: enemies and bosses on the right side, landings, elevators, slope type and
	/// side walls. The hit check runs last.
	/// </summary>
	void OnCollisionEnter(Collision col) 
	{
		{
			MoTaVatThe infoVatThe = col.gameObject.GetComponent<MoTaVatThe>();

					
			if(infoVatThe!=null)
			{
				// Boss contact stops the drive at once; enemy contact lets updateRun slow it down.
				if(infoVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Boss_Enemy && boxRaycasting.collisionRight)
				{
					checkVaChamBoss = true;
					inputX = 0;
					
					listCollBoss.Add(col.gameObject);
				}
				else
					if(infoVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Enemy && boxRaycasting.collisionRight)
					{						
						checkVaChamQuai = true;
						
						listCollEnemy.Add(col.gameObject);
					}
				
				
				// Standing on an enemy counts as a landing, but only once 0.2 s have passed since
				// takeoff and the jump was spent.
				if(infoVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Enemy && boxRaycasting.collisionDown)
				{	
					if(checkStartJump && !checkActionJump)
					{
					checkActionJump = true;
					if(type_state!=TYPE_STATE.DAM_THANG && type_state!=TYPE_STATE.DAM_LEN && type_state!=TYPE_STATE.BLOCK && type_state!=TYPE_STATE.HIT)
					{
					robotMove();
					}
					}
				}		
				
				
				
				if(infoVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.ThangMay)
				{
					ThangMay thangMay = col.gameObject.GetComponent<ThangMay>();
					if(!thangMay.koHoatDongNua)
					{
						if(!thangMay.active)
						{
							thangMay.controlPlayer = this;						
							thangMay.startThangMay();
						
							robotBlock();						
						}
					}
				}
			}					
			
			// Any ground carrying LandTideScript sets the slope flags and can count as a landing.
			LandTideScript landTideScript = col.gameObject.GetComponent<LandTideScript>();
			if(landTideScript!=null)
			{
					if(landTideScript.typeLand == LandTideScript.TYPE_LAND.DOC_LEN)
					{
						checkLandNghiengLen = true;
						checkLandNghiengXuong = false;
					}
					else
						if(landTideScript.typeLand == LandTideScript.TYPE_LAND.DOC_XUONG)
						{
							checkLandNghiengXuong = true;
							checkLandNghiengLen = false;
						}
						else
						{
							checkLandNghiengXuong = false;
							checkLandNghiengLen = false;
						}
					
					// Landing restores the jump. It returns to RUN only outside attack, block and
					// hit, so those animations are not cut.
					if(checkStartJump && !checkActionJump)
					{
						checkActionJump = true;
						if(type_state!=TYPE_STATE.DAM_THANG && type_state!=TYPE_STATE.DAM_LEN && type_state!=TYPE_STATE.BLOCK && type_state!=TYPE_STATE.HIT)
						{
							robotMove();
						}
					}
					
				
				// Side walls are only recognised on objects that also carry LandTideScript, and
				// only when no enemy or boss contact is active.
				if(infoVatThe!=null && (infoVatThe.typeVatThe==MoTaVatThe.TYPE_VATTHE.Vat_the || infoVatThe.typeVatThe==MoTaVatThe.TYPE_VATTHE.Hom_sat ||
					infoVatThe.typeVatThe==MoTaVatThe.TYPE_VATTHE.Cua_chan || infoVatThe.typeVatThe==MoTaVatThe.TYPE_VATTHE.Cot_set))
				{
					if(!checkLandRight && !checkVaChamQuai && !checkVaChamBoss && boxRaycasting.collisionRight)
					{
						checkLandRight = true;
					}
				}
			}
		}
		
		checkHitFromSke (col.collider);
	}
	
	//Nghiêng đất
	bool checkLandNghiengLen=false;
	/// <summary>
	/// Slope flags. An upward slope changes the falling inputY in updateXuongTrongLuc.
	/// </summary>
	bool checkLandNghiengXuong=false;
		
	/// <summary>
	/// Set by a side wall on the right. updateRun then stops forward drive, and updateVaChamBen
	/// releases it.
	/// </summary>
	public bool checkLandRight=false;
	
	/// <summary>
	/// Removes the separated enemy or boss from its list and clears the flag when the list empties.
	/// </summary>
	void OnCollisionExit (Collision collisionInfo) 
	{
		MoTaVatThe infoVatThe = collisionInfo.gameObject.GetComponent<MoTaVatThe>();
		
		if(checkVaChamQuai || checkVaChamBoss)
		{
			if(infoVatThe!=null)
			{
				if(infoVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Enemy)
				{
					listCollEnemy.Remove(collisionInfo.gameObject);
					if(listCollEnemy.Count==0)
					{
						checkVaChamQuai=false;
					}
				}else
					if(infoVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Boss_Enemy)
					{
						listCollBoss.Remove(collisionInfo.gameObject);
						if(listCollBoss.Count==0)
						{
							checkVaChamBoss=false;
						}
					}
			}
		}
		
		LandTideScript landTideScript = collisionInfo.gameObject.GetComponent<LandTideScript>();
		// Slope flags are cleared on leaving a slope only while rising.
		if(checkNhayLen)
		{
			if(landTideScript!=null)
			{
				if(landTideScript.typeLand == LandTideScript.TYPE_LAND.DOC_LEN)
				{
					checkLandNghiengLen = false;
				}
				else
					if(landTideScript.typeLand == LandTideScript.TYPE_LAND.DOC_XUONG)
					{
						checkLandNghiengXuong = false;
					}
			}
		}
	}
	/// <summary>
	/// Set by SetHitOrBlockDayLui for timeDayLui seconds after a boss hit.
	/// </summary>
	bool checkDayLui=false;
	
	IEnumerator SetHitOrBlockDayLui()
	{
		checkDayLui = true;
		
		yield return new WaitForSeconds(timeDayLui);
		
		checkDayLui = false;
	}
	
	/// <summary>
	/// With no target or an empty name, nothing happens, including the pose reset. The reset
	/// follows the message.
	/// </summary>
	private void DoSendMessage(string methodName)
	{
		if((sendMessageTarget!=null) && (methodName.Length>0))
		{	
			sendMessageTarget.SendMessage(methodName);
			
			skeletonAnimation.skeleton.SetToSetupPose();
		}
	}
	
	float heightJumpNow=0;
	float countTimeJump=0;
	
	float countTimeActiveAttack=0;
	bool isTangAttack=false;
	float countTimeActiveSpeed=0;
	bool isTangSpeed=false;
	float countTimeActiveBlock=0;
	
	/// <summary>
	/// Enters DAM_THANG. Outside the BAN_XA vehicle mode it also calls setupBong on any LandBac
	/// component.
	/// </summary>
	void robotAttackThang () 
	{
		DoSendMessage( SendMessageAttackDamThangMethodName );
		type_state = TYPE_STATE.DAM_THANG;

		if(!isNguoiMayBanXa)
		{
			if(gameObject.GetComponent<LandBac>()!=null)
			{
				gameObject.GetComponent<LandBac>().setupBong();
			}			
		}		
	}
	
	void robotAttackJump () 
	{
		DoSendMessage( SendMessageAttackDamLenMethodName );
		type_state = TYPE_STATE.DAM_LEN;
	}
	
	void robotAttackDamXuong () 
	{
		DoSendMessage( SendMessageAttackDamXuongMethodName );
		type_state = TYPE_STATE.DAM_XUONG;
	}

	void robotIdle () 
	{
		DoSendMessage( SendMessageIdleMethodName );
		type_state = TYPE_STATE.IDEL;
	}
	
	void robotMove () 
	{
		DoSendMessage( SendMessageMoveMethodName );
		type_state = TYPE_STATE.RUN;
	}
	
	/// <summary>
	/// Sets the hit freeze that blocks jumping and attacking for timeFreezeHit seconds. It ends any
	/// rise and starts the invulnerability window.
	/// </summary>
	void robotHit (MoTaVatThe.TYPE_VATTHE typeAttack) 
	{
		if(isNguoiMayBanXa || isNguoiMayDanhGan)
		{
			ControlCreate.Instance.stopAllAction();
		}
		
		countTimeFreezeHit = timeFreezeHit;
		
		if(checkNhayLen)
		{
			// Velocity is zeroed so an interrupted rise stops at once before falling begins.
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			
			heTrongLuc= 1f;
			countTimeTrongLuc=0;
			
			if(objectCheckLandT!=null)
			{
				objectCheckLandT.SetActive(true);
			}
			
			checkNhayLen=false;
			checkRoiXuong = true;
			
			countTimeJump=0;
			heightJumpNow=0;
		}
		
		// In the vehicle modes a hit also resets the combo and hides the attack hitboxes.
		if(isNguoiMayBanXa || isNguoiMayDanhGan)
		{
			if(type_state==TYPE_STATE.DAM_THANG )
			{
				indexCombo=1;
				checkAttackNgang=false;
				attackThang.SetActive(false);
			}
			else
			if(type_state==TYPE_STATE.DAM_LEN)
			{
				if(attackJump!=null)
				{
					attackJump.SetActive(false);
				}
			}						
		}
		
		// Mirrors robotAttackThang: stopBong on the LandBac component outside the BAN_XA vehicle
		// mode.
		if(!isNguoiMayBanXa)
		{
			if(gameObject.GetComponent<LandBac>()!=null)
			{
				gameObject.GetComponent<LandBac>().stopBong();
			}
		}
		
		DoSendMessage( SendMessageHitMethodName );
		type_state = TYPE_STATE.HIT;
				
		canHit = false;
	}
	
	/// <summary>
	/// Also used for elevators and pausePlayer. checkBlock stays set until boActionBlock.
	/// </summary>
	public void robotBlock () 
	{
		DoSendMessage( SendMessageBlockMethodName );
		type_state = TYPE_STATE.BLOCK;
		
		checkBlock = true;
	}
	
	/// <summary>
	/// Stops every coroutine, including a pending attack or jump wait. It shows the game-over
	/// popup, spawns componentDie 0.4 below the player and deactivates this object, which ends its
	/// updates.
	/// </summary>
	void robotDie ()
	{
		StopAllCoroutines ();
		ControlCreate.Instance.stopAllAction();
		
		ControlCreate.Instance.setPopupGameOver ();
		
		if(componentDie!=null)
		{
			// The spawned object takes the player's parent.
			GameObject objectBoom= Instantiate(componentDie) as GameObject;
			objectBoom.transform.position = new Vector3(transform.position.x, transform.position.y - 0.4f, transform.position.z);
			
			objectBoom.SetActive(true);
			objectBoom.transform.parent = transform.parent;
		}
		
		gameObject.SetActive(false);
	}
	
	//Item
	public void useItemInGame (int idItem)
	{
		// Items apply only when ControlCreate.isPause is 1. Unknown ids do nothing.
		if(ControlCreate.isPause==1)
		{
			switch(idItem)
			{
			case 1:
				strIdItem = "blood";
				StopCoroutine("CallAnim");			
				StartCoroutine(CallAnim());
				
				// Heals a truncated share of fullHp, capped at full. With fullHp 10 and hp 4, id 1
				// adds 2 to give 6, and id 2 adds 5 to give 9.
				hp = hp+(int)(0.2f*fullHp);
				if(hp>fullHp)
				{
					hp = fullHp;
				}
				
				if(controlUI!=null)
				{
					controlUI.setHP(hp);
				}
				break;
			case 2:
				strIdItem = "blood";
				StopCoroutine("CallAnim");			
				StartCoroutine(CallAnim());
				
				hp = hp+(int)(0.5f*fullHp);
				if(hp>fullHp)
				{
					hp = fullHp;
				}
				
				if(controlUI!=null)
				{
					controlUI.setHP(hp);
				}
				break;
			case 3:
				strIdItem = "attack";
				StopCoroutine("CallAnim");			
				StartCoroutine(CallAnim());
				
				objectEffectUseAttack1.SetActive(true);
				objectEffectUseAttack2.SetActive(true);
				
				
				countTimeActiveAttack=timeActiveTangAttack;
				isTangAttack = true;
				
				if(attackThang!=null)
				{
					foreach(Transform tr in attackThang.transform)
					{
						InfoWeapon info = tr.GetComponent<InfoWeapon>();
						
						if(info==null)
						{
							foreach(Transform tr1 in tr)
							{
								InfoWeapon info1 = tr1.GetComponent<InfoWeapon>();
								
								if(info1!=null)
								{								
									info = info1;
									break;
								}
							}
						}
						
						// Boosted damage is truncated. damAttack 5 gives 6 here and 7 with id 4,
						// while damAttack 1 stays 1. A hitbox whose InfoWeapon is only on a
						// grandchild leaves info null here.
						info.indexDam = damAttack+(int)(damAttack*0.2f);
					}
				}
				break;
			case 4:
				strIdItem = "attack";
				StopCoroutine("CallAnim");			
				StartCoroutine(CallAnim());
				
				objectEffectUseAttack1.SetActive(true);
				objectEffectUseAttack2.SetActive(true);
				
				countTimeActiveAttack=timeActiveTangAttack;
				isTangAttack = true;
				
				if(attackThang!=null)
				{
					foreach(Transform tr in attackThang.transform)
					{
						InfoWeapon info = tr.GetComponent<InfoWeapon>();
						
						if(info==null)
						{
							foreach(Transform tr1 in tr)
							{
								InfoWeapon info1 = tr1.GetComponent<InfoWeapon>();
								
								if(info1!=null)
								{								
									info = info1;
									break;
								}
							}
						}
						
						info.indexDam = damAttack+(int)(damAttack*0.4f);
					}
				}
				break;
			case 5:
				if(objectEffectUseSpeed != null)
				{
					objectEffectUseSpeed.SetActive(true);
				}
				
				countTimeActiveSpeed=timeActiveTangSpeed;
				isTangSpeed = true;
				
				// Adds to the current speed, so boosts stack until the timer ends. Two uses on a
				// base of 90 give 90 + 18 + 18 = 126, and each use restarts the 10 s timer.
				speed = new Vector2(speedThuc.x*0.2f+speed.x, speed.y);
				break;
			case 6:
				if(objectEffectUseSpeed != null)
				{
					objectEffectUseSpeed.SetActive(true);
				}
				
				countTimeActiveSpeed=timeActiveTangSpeed;
				isTangSpeed = true;
				
				speed = new Vector2(speedThuc.x*0.4f+speed.x, speed.y);
				break;
			case 7:
				strIdItem = "shield";
				StopCoroutine("CallAnim");			
				StartCoroutine(CallAnim());
				
				objectEffectUseBlock.SetActive(true);
				
				countTimeActiveBlock=timeActiveBlockNho;				
				isTimeBlock = true;
				
				SoundManager.Instance.playerEffectKhien();
				break;
			case 8:
				strIdItem = "shield";
				StopCoroutine("CallAnim");			
				StartCoroutine(CallAnim());
				
				objectEffectUseBlock.SetActive(true);
				
				countTimeActiveBlock=timeActiveBlockTo;				
				isTimeBlock = true;
				
				SoundManager.Instance.playerEffectKhien();
				break;
			case 9:
				ControlCreate.Instance.setupGoiBomUseItemBom(2000, 0);
				break;
			case 10:
				ControlCreate.Instance.setupGoiBomUseItemBom(2000, 1);
				break;
			default: break;	
			}
		}
	}	
	
	/// <summary>
	/// Shows the effect object, plays strIdItem, checks each frame until the clip stops, then hides
	/// the object.
	/// </summary>
	IEnumerator CallAnim() 
	{
		if(objectEffectUseItem != null)
		{
			var newAnimator =  objectEffectUseItem.GetComponent<tk2dSpriteAnimator>();
			newAnimator.gameObject.SetActive(true);
			newAnimator.Play(strIdItem);
			
			while(newAnimator.IsPlaying(strIdItem))
			{
				yield return null;
			}
			
			newAnimator.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// When the boost runs out, every hitbox is reset to damAttackThuc and the effect objects are
	/// hidden.
	/// </summary>
	void updateTangAttack()
	{
		if(isTangAttack)
		{
			if(countTimeActiveAttack>0)
			{
				countTimeActiveAttack-=Time.deltaTime;
			}
			else
			{
				// Here an InfoWeapon on a child takes precedence over the object's own; the boost
				// lookup checks the object first.
				foreach(Transform tr in attackThang.transform)
				{
					InfoWeapon info = tr.GetComponent<InfoWeapon>();
					
					foreach(Transform tr1 in tr)
					{
						InfoWeapon info1 = tr1.GetComponent<InfoWeapon>();
						
						if(info1!=null)
						{								
							info = info1;
							break;
						}
					}
					
					info.indexDam = damAttackThuc;
				}
				
				objectEffectUseAttack1.SetActive(false);
				objectEffectUseAttack2.SetActive(false);
				isTangAttack=false;
			}
		}
	}
	
	/// <summary>
	/// When the speed boost runs out, speed returns to the speedThuc base and the speed effect is
	/// hidden.
	/// </summary>
	void updateTangSpeed()
	{
		if(isTangSpeed)
		{
			if(countTimeActiveSpeed>0)
			{
				countTimeActiveSpeed-=Time.deltaTime;
			}
			else
			{
				speed = new Vector2(speedThuc.x, speedThuc.y);
				
				isTangSpeed = false;
				
				if(objectEffectUseSpeed != null)
				{
					objectEffectUseSpeed.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Ends the shield when its countdown passes zero, so hits reach hp again.
	/// </summary>
	void updateTimeBlockItem()
	{
		if(isTimeBlock)
		{
			if(countTimeActiveBlock>0)
			{
				countTimeActiveBlock-=Time.deltaTime;
			}
			else
			{
				isTimeBlock = false;
				objectEffectUseBlock.SetActive(false);
			}
		}	
	}
	
	/// <summary>
	/// At END_GAME it locks the drive and holds the block pose. Otherwise it finishes the game and
	/// sets checkBlock so later hits are absorbed.
	/// </summary>
	public void pausePlayer()
	{
		if(CreateMapDuoiDat.modelGame == CreateMapDuoiDat.MODEL_GAME.END_GAME)
		{
			isThangMay = true;	
			
			robotBlock();		
			
			ControlCreate.Instance.stopActionBtn();
		}
		else
		{
			CreateMapDuoiDat.Instance.setupFinishGame();
			
			ControlCreate.Instance.stopActionBtn();
			checkBlock= true;
		}
	}
}
