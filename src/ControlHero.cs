/*
 * Runs a five-slot hero carousel in the shop. Tapping a side hero slides every hero one spot with
 * iTween, and the hero that lands in the center gets an equip button whose look comes from a
 * per-hero state kept in PlayerPrefs. The equip buttons spend gold or gems, move a hero from
 * bought to equipped, and put any other equipped hero back to bought, so the stored states and the
 * button sprites change together. Start first swaps Spine attachments for upgrades whose value
 * reached 5, then sets up the center button. The moving flag and idChinh are shared by the slide
 * coroutines and changeStateHero, which runs in Start and again after each slide finishes.
 */
using UnityEngine;
using System.Collections;

public class ControlHero : MonoBehaviour {
	/// <summary>
	/// Prefix of the PlayerPrefs keys; the equip id is appended, so id 3 is stored under
	/// "EQUIP_HERO3".
	/// </summary>
	public const string EQUIP_HERO = "EQUIP_HERO";
	/// <summary>
	/// heroSpine1, 2, 4 and 5 are read by checkChangeItem1, 2, 3 and 4 in that order.
	/// </summary>
	public SkeletonAnimation heroSpine1;
	public SkeletonAnimation heroSpine2;
	public SkeletonAnimation heroSpine4;
	public SkeletonAnimation heroSpine5;
	/// <summary>
	/// Shown only while carousel slot 2 is in the center.
	/// </summary>
	public tk2dTextMesh coming;
	public GameObject notification;
	/// <summary>
	/// Indexed by carousel slot, like heros; setShadowHero puts the slot's entry on the hero's
	/// first child.
	/// </summary>
	public Material[] bongHeros;
	/// <summary>
	/// True while a slide coroutine runs; touch handlers and moveLeftEnd/moveRightEnd ignore input
	/// until it clears, so slides never overlap.
	/// </summary>
	private bool moving=false;
	public tk2dTextMesh tmGold;
	public tk2dTextMesh tmGem;
	public ShopScene shop;
	/// <summary>
	/// Carousel slot currently in the center, kept in 0 to 4 by the wrap arithmetic; starts at slot
	/// 1.
	/// </summary>
	private int idChinh=1;
	/// <summary>
	/// y1 is the height of the center spot and y2 of the four side spots; duration is the slide
	/// time in seconds and also the wait before the center button reappears.
	/// </summary>
	private float y1=0.45f,y2=0.69f,duration=0.3f;
	/// <summary>
	/// Needs five entries; index order is the carousel order, and neighbour indexes wrap modulo 5.
	/// </summary>
	public GameObject[] heros;
	/// <summary>
	/// Indexed by carousel slot, not by equip id; every entry is hidden at the start of a slide.
	/// </summary>
	public GameObject[] btnEquips;
	public GameObject light;
	// Use this for initialization
	void Start () {
		// Runs once per scene load; later upgrades reach the skeletons only if checkChange is
		// called again.
		checkChange ();
		changeStateHero();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void checkChange(){
		checkChangeItem1();
		checkChangeItem2();
		checkChangeItem3();
		checkChangeItem4();
	}
	/// <summary>
	/// Flickers a hero twice: its SkeletonAnimation is disabled with the bongHeros material on the
	/// renderer for 0.15 s, then enabled for 0.15 s, repeated, about 0.45 s in all and ending
	/// enabled. idHero is a carousel slot, not an equip id.
	/// </summary>
	IEnumerator setShadowHero(int idHero){
		heros[idHero].transform.GetChild(0).gameObject.GetComponent<SkeletonAnimation>().enabled=false;
		heros[idHero].transform.GetChild(0).renderer.material=bongHeros[idHero];
		yield return new WaitForSeconds(0.15f);
		heros[idHero].transform.GetChild(0).gameObject.GetComponent<SkeletonAnimation>().enabled=true;
		yield return new WaitForSeconds(0.15f);
		heros[idHero].transform.GetChild(0).gameObject.GetComponent<SkeletonAnimation>().enabled=false;
		heros[idHero].transform.GetChild(0).renderer.material=bongHeros[idHero];
		yield return new WaitForSeconds(0.15f);
		heros[idHero].transform.GetChild(0).gameObject.GetComponent<SkeletonAnimation>().enabled=true;
	}
	/// <summary>
	/// A tap slides the carousel toward the tapped hero: right of x 4.5 starts a left slide so the
	/// right neighbour becomes center, left of 3.5 a right slide; the centered hero at x 4 does
	/// nothing. touchHero1 reads heros[1], touchHero2 heros[0], and touchHero3 to touchHero5 read
	/// heros[2] to heros[4].
	/// </summary>
	void touchHero1(){
		if(moving) return;
		// Heroes two spots away, at 9.08 or -0.91, also start just one slide, since each slide
		// moves one spot.
		if(heros[1].transform.position.x>4.5f){
			moveLeftEnd();
		}
		if(heros[1].transform.position.x<3.5f){
			moveRightEnd();
		}
	}
	void touchHero2(){
		if(moving) return;
		if(heros[0].transform.position.x>4.5f){
			moveLeftEnd();
		}
		if(heros[0].transform.position.x<3.5f){
			moveRightEnd();
		}
	}
	void touchHero3(){
		if(moving) return;
		if(heros[2].transform.position.x>4.5f){
			moveLeftEnd();
		}
		if(heros[2].transform.position.x<3.5f){
			moveRightEnd();
		}
	}
	void touchHero4(){
		if(moving) return;
		if(heros[3].transform.position.x>4.5f){
			moveLeftEnd();
		}
		if(heros[3].transform.position.x<3.5f){
			moveRightEnd();
		}
	}
	void touchHero5(){
		if(moving) return;
		if(heros[4].transform.position.x>4.5f){
			moveLeftEnd();
		}
		if(heros[4].transform.position.x<3.5f){
			moveRightEnd();
		}
	}

	/// <summary>
	/// Equip id 1 lives in slot 1 and has no purchase branch: any state of 2 or more, the default 3
	/// included, equips it at once at no cost. In state 1 it is already equipped, and a tap calls
	/// shop.selectUpgrade instead.
	/// </summary>
	void touchBtnEquip1(){//ha yy
		SoundManager.Instance.btnClickTouch();
		int state=getEquipState(1);
		if(state>=2){
			// State 1 marks the equipped hero.
			setEquipState (1, 1);
			btnEquips[1].transform.GetChild(0).transform.GetChild(0).GetComponent<tk2dTextMesh>().Key="upgrade";
			btnEquips[1].transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(4);


			StartCoroutine(setShadowHero(1));
			// Only one hero may be in state 1, so any other hero in state 1 is put back to 2 and
			// shows equip again.
			if(getEquipState(2)==1){//xhk
				setEquipState(2,2);
			}
			if(getEquipState(3)==1){//bay max
				setEquipState(3,2);
			}
			if(getEquipState(4)==1){//to ni
				setEquipState(4,2);
			}
			
		}else{
			shop.selectUpgrade();
		}
	}
	/// <summary>
	/// Equip id 2 sits in carousel slot 0, so its button is btnEquips[0]. State 2 equips it, any
	/// higher state is a purchase for 50000 gold, and state 1 calls shop.selectUpgrade.
	/// </summary>
	void touchBtnEquip2(){//xhk
		SoundManager.Instance.btnClickTouch();
		int state=getEquipState(2);
		if(state>=2){
			if(state==2){
				btnEquips[0].transform.GetChild(0).transform.GetChild(0).GetComponent<tk2dTextMesh>().Key="upgrade";
				btnEquips[0].transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(4);
				StartCoroutine(setShadowHero(0));
				setEquipState(2,1);
				if(getEquipState(1)==1){//ha yy
					setEquipState(1,2);
				}
				if(getEquipState(3)==1){//bay max
					setEquipState(3,2);
				}
				if(getEquipState(4)==1){//to ni
					setEquipState(4,2);
				}
			}else{
				// A balance equal to the price is enough: 50000 gold passes the check and leaves
				// 0.
				if(GameSetting.getGold()<50000){
					Debug.Log("het me tien roi");
					notification.SetActive(true);
					notification.GetComponent<Notification>().txtNotification.Key="no_money";
				}else{
					StartCoroutine(setShadowHero(0));
					// A purchase only moves the hero to state 2, so a second tap is needed to
					// equip it.
					GameSetting.setGold(GameSetting.getGold()-50000);
					btnEquips[0].transform.GetChild(0).transform.GetChild(0).GetComponent<tk2dTextMesh>().Key="equip";
					btnEquips[0].transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(51);
					// The button's second child is hidden once bought, matching what
					// changeStateHero does for states 1 and 2.
					btnEquips[0].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
					setEquipState(2,2);
					// The shown gold is animated by EffectGold toward the new stored balance.
					StartCoroutine(tmGold.GetComponent<EffectGold>().setTien(GameSetting.getGold()));
				}
			}
			
		}else{
			shop.selectUpgrade();
		}
	}
	/// <summary>
	/// Equip id 3 lives in slot 3 and follows touchBtnEquip2, but the purchase costs 499 gems and
	/// equipping plays the baymax sound.
	/// </summary>
	void touchBtnEquip3(){//bay max
		SoundManager.Instance.btnClickTouch();
		int state=getEquipState(3);
		if(state>=2){
			if(state==2){
				btnEquips[3].transform.GetChild(0).transform.GetChild(0).GetComponent<tk2dTextMesh>().Key="upgrade";
				btnEquips[3].transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(4);
				// Hero 3 lives in carousel slot 3, and its button is btnEquips[3].
				StartCoroutine(setShadowHero(3));
				SoundManager.Instance.baymax();
				setEquipState(3,1);
				if(getEquipState(1)==1){//ha yy
					setEquipState(1,2);
				}
				if(getEquipState(2)==1){//xhk
					setEquipState(2,2);
				}
				if(getEquipState(4)==1){//to ni
					setEquipState(4,2);
				}
			}else{
				// With 498 gems the notification shows and nothing is taken; 499 gems buys it and
				// leaves 0.
				if(GameSetting.getGem()<499){
					Debug.Log("het me tien roi");
					notification.SetActive(true);
					notification.GetComponent<Notification>().txtNotification.Key="no_money";
				}else{
					StartCoroutine(setShadowHero(3));
					GameSetting.setGem(GameSetting.getGem()-499);
					btnEquips[3].transform.GetChild(0).transform.GetChild(0).GetComponent<tk2dTextMesh>().Key="equip";
					btnEquips[3].transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(51);
					btnEquips[3].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
					setEquipState(3,2);
					StartCoroutine(tmGem.GetComponent<EffectGold>().setTien(GameSetting.getGem()));
				}
			}
			
		}else{
			shop.selectUpgrade();
		}
	}
	/// <summary>
	/// Equip id 4 lives in slot 4; the purchase costs 299 gems and equipping plays the Optimus
	/// sound. The gem check is an else-if, so it runs only when the state is above 2.
	/// </summary>
	void touchBtnEquip4(){//to ni
		SoundManager.Instance.btnClickTouch();
		int state=getEquipState(4);
		if(state>=2){
			if(state==2){
				btnEquips[4].transform.GetChild(0).transform.GetChild(0).GetComponent<tk2dTextMesh>().Key="upgrade";
				btnEquips[4].transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(4);
				StartCoroutine(setShadowHero(4));
				SoundManager.Instance.Optimus();
				setEquipState(4,1);
				if(getEquipState(1)==1){//ha yy
					setEquipState(1,2);
				}
				if(getEquipState(2)==1){//xhk
					setEquipState(2,2);
				}
				if(getEquipState(3)==1){//bay max
					setEquipState(3,2);
				}
			}else if(GameSetting.getGem()<299){
				Debug.Log("het me tien roi");
				notification.SetActive(true);
				notification.GetComponent<Notification>().txtNotification.Key="no_money";
			}else{
				StartCoroutine(setShadowHero(4));
				GameSetting.setGem(GameSetting.getGem()-299);
				btnEquips[4].transform.GetChild(0).transform.GetChild(0).GetComponent<tk2dTextMesh>().Key="equip";
				btnEquips[4].transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(51);
				btnEquips[4].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
				setEquipState(4,2);
				StartCoroutine(tmGem.GetComponent<EffectGold>().setTien(GameSetting.getGem()));
			}
			
		}else{
			shop.selectUpgrade();
		}
	}

	/// <summary>
	/// Saves right after writing, so a state change survives the app closing just after a tap.
	/// </summary>
	public static void setEquipState(int id,int state){
		PlayerPrefs.SetInt(EQUIP_HERO+id,state);
		PlayerPrefs.Save ();
	}
	//1-item da mua
	//2-hien equip
	//3-hien unlock
	public static int getEquipState(int id){
		// Unset ids read as 3, so every hero shows unlock until its state is written.
		return PlayerPrefs.GetInt(EQUIP_HERO+id,3);
	}
	/// <summary>
	/// Swaps hero 1's slot attachments for those of its "pro" skin. When
	/// ControlUpgrade.getUpgradeItem(k, 1) for k 1 to 4 all reach 5, every slot whose setup-pose
	/// attachment has a same-named entry in "pro" is swapped; otherwise only the attachments listed
	/// under each value that reached 5 are. Only slot.Attachment changes; the skeleton's skin is
	/// not set.
	/// </summary>
	public void checkChangeItem1(){
		// Nothing is swapped when the skeleton's active skin is already "pro".
		if(heroSpine1.skeleton.skin.name.Equals("pro")) return;
		if(ControlUpgrade.getUpgradeItem(1,1)>=5 && ControlUpgrade.getUpgradeItem(2,1)>=5 && ControlUpgrade.getUpgradeItem(3,1)>=5&&ControlUpgrade.getUpgradeItem(4,1)>=5){
			Spine.Skin skin = heroSpine1.skeleton.data.FindSkin("pro");
			var slots = heroSpine1.skeleton.slots;
			for (int i = 0, n = slots.Count; i < n; i++) {
				Spine.Slot slot = slots[i];
				string attachmentName = slot.data.attachmentName;
				if (attachmentName != null) {
					// The lookup uses the slot index and the setup attachment name; slots with no
					// match keep what they show.
					Spine.Attachment newAttachment = skin.GetAttachment(i, attachmentName);
					if (newAttachment != null)
						slot.Attachment = newAttachment;
				}
			}
		}else{
			Spine.Skin skin = heroSpine1.skeleton.data.FindSkin("pro");
			var slots = heroSpine1.skeleton.slots;
			for (int i = 0, n = slots.Count; i < n; i++) {
				Spine.Slot slot = slots[i];
				string attachmentName = slot.data.attachmentName;
				if (attachmentName != null) {
					Spine.Attachment newAttachment = skin.GetAttachment(i, attachmentName);
					if (newAttachment != null){
						// Partial example: with values 5, 3, 5, 0, only head2 and hand5 to hand8
						// are swapped, while body2, wing, leg5 and leg6 are left as they are.
						if(ControlUpgrade.getUpgradeItem(1,1)>=5 && newAttachment.Name.Equals("head2")){
							slot.Attachment = newAttachment;
							
						}
						if(ControlUpgrade.getUpgradeItem(2,1)>=5){
							if(newAttachment.Name.Equals("body2")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("wing")){
								slot.Attachment = newAttachment;
							}	
						}
						if(ControlUpgrade.getUpgradeItem(3,1)>=5){
							if(newAttachment.Name.Equals("hand7")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("hand8")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("hand5")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("hand6")){
								slot.Attachment = newAttachment;
							}
						}
						if(ControlUpgrade.getUpgradeItem(4,1)>=5){
							if(newAttachment.Name.Equals("leg5")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("leg6")){
								slot.Attachment = newAttachment;
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Same scheme as checkChangeItem1 for heroSpine2 and getUpgradeItem(k, 2), with attachment
	/// names under the pro/ prefix.
	/// </summary>
	public void checkChangeItem2(){
		if(heroSpine2.skeleton.skin.name.Equals("pro")) return;
		if(ControlUpgrade.getUpgradeItem(1,2)>=5 && ControlUpgrade.getUpgradeItem(2,2)>=5 && ControlUpgrade.getUpgradeItem(3,2)>=5&&ControlUpgrade.getUpgradeItem(4,2)>=5){
			Spine.Skin skin = heroSpine2.skeleton.data.FindSkin("pro");
			var slots = heroSpine2.skeleton.slots;
			for (int i = 0, n = slots.Count; i < n; i++) {
				Spine.Slot slot = slots[i];
				string attachmentName = slot.data.attachmentName;
				if (attachmentName != null) {
					Spine.Attachment newAttachment = skin.GetAttachment(i, attachmentName);
					if (newAttachment != null){
						slot.Attachment = newAttachment;
					}
				}
			}
		}else{
			Spine.Skin skin = heroSpine2.skeleton.data.FindSkin("pro");
			var slots = heroSpine2.skeleton.slots;
			for (int i = 0, n = slots.Count; i < n; i++) {
				Spine.Slot slot = slots[i];
				string attachmentName = slot.data.attachmentName;
				if (attachmentName != null) {
					Spine.Attachment newAttachment = skin.GetAttachment(i, attachmentName);
					if (newAttachment != null){
						if(ControlUpgrade.getUpgradeItem(1,2)>=5 && newAttachment.Name.Equals("pro/headpro")){
							slot.Attachment = newAttachment;
						}
						if(ControlUpgrade.getUpgradeItem(2,2)>=5){
							if(newAttachment.Name.Equals("pro/bodypro")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("pro/aochoang1")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("pro/aochoang2")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("pro/kiempro")){
								slot.Attachment = newAttachment;
							}

						}
						if(ControlUpgrade.getUpgradeItem(3,2)>=5){
							if(newAttachment.Name.Equals("pro/taygan2pro")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("pro/tayxapro")){
								slot.Attachment = newAttachment;
							}
						}
						if(ControlUpgrade.getUpgradeItem(4,2)>=5){
							if(newAttachment.Name.Equals("pro/changanpro")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("pro/chanxa1pro")){
								slot.Attachment = newAttachment;
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Same scheme for heroSpine5 and getUpgradeItem(k, 4); values 3 and 4 each cover four
	/// attachments here.
	/// </summary>
	public void checkChangeItem4(){
		if(heroSpine5.skeleton.skin.name.Equals("pro")) return;

		if(ControlUpgrade.getUpgradeItem(1,4)>=5 && ControlUpgrade.getUpgradeItem(2,4)>=5 && ControlUpgrade.getUpgradeItem(3,4)>=5&&ControlUpgrade.getUpgradeItem(4,4)>=5){
			Spine.Skin skin = heroSpine5.skeleton.data.FindSkin("pro");
			var slots = heroSpine5.skeleton.slots;
			for (int i = 0, n = slots.Count; i < n; i++) {
				Spine.Slot slot = slots[i];
				string attachmentName = slot.data.attachmentName;
				if (attachmentName != null) {
					Spine.Attachment newAttachment = skin.GetAttachment(i, attachmentName);
					if (newAttachment != null){
						slot.Attachment = newAttachment;
					}
				}
			}
		}else{
			Spine.Skin skin = heroSpine5.skeleton.data.FindSkin("pro");
			var slots = heroSpine5.skeleton.slots;
			for (int i = 0, n = slots.Count; i < n; i++) {
				Spine.Slot slot = slots[i];
				string attachmentName = slot.data.attachmentName;
				if (attachmentName != null) {
					Spine.Attachment newAttachment = skin.GetAttachment(i, attachmentName);
					if (newAttachment != null){
						if(ControlUpgrade.getUpgradeItem(1,4)>=5 && newAttachment.Name.Equals("pro/head2pro")){
							slot.Attachment = newAttachment;
						}
						if(ControlUpgrade.getUpgradeItem(2,4)>=5){
							if(newAttachment.Name.Equals("pro/bodypro")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("pro/wing1pro")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("pro/wing2pro")){
								slot.Attachment = newAttachment;
							}
						}
						if(ControlUpgrade.getUpgradeItem(3,4)>=5){
							if(newAttachment.Name.Equals("pro/fonthand2pro")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("pro/fontuparmpro")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("pro/rearhand2pro")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("pro/rearuparmpro")){
								slot.Attachment = newAttachment;
							}
						}
						if(ControlUpgrade.getUpgradeItem(4,4)>=5){
							if(newAttachment.Name.Equals("pro/fontleg1pro")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("pro/fontleg2pro")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("pro/rearleg1pro")){
								slot.Attachment = newAttachment;
							}
							if(newAttachment.Name.Equals("pro/rearleg2pro")){
								slot.Attachment = newAttachment;
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// heroSpine4 with getUpgradeItem(k, 3) has no partial branch: attachments change only when all
	/// four values reach 5, otherwise the skeleton is left untouched.
	/// </summary>
	public void checkChangeItem3(){
		if(heroSpine4.skeleton.skin.name.Equals("pro")) return;
		if(ControlUpgrade.getUpgradeItem(1,3)>=5 && ControlUpgrade.getUpgradeItem(2,3)>=5 && ControlUpgrade.getUpgradeItem(3,3)>=5&&ControlUpgrade.getUpgradeItem(4,3)>=5){
			Spine.Skin skin = heroSpine4.skeleton.data.FindSkin("pro");
			var slots = heroSpine4.skeleton.slots;
			for (int i = 0, n = slots.Count; i < n; i++) {
				Spine.Slot slot = slots[i];
				string attachmentName = slot.data.attachmentName;
				if (attachmentName != null) {
					Spine.Attachment newAttachment = skin.GetAttachment(i, attachmentName);
					if (newAttachment != null){
						slot.Attachment = newAttachment;
					}
				}
			}
		}
	}
	public void moveLeftEnd(){
		if (moving)
			return;
		// The coroutine sets moving before its first yield, so it is already true when
		// StartCoroutine returns and a second call in the same frame is ignored.
		StartCoroutine(moveLeft());
	}
	public void moveRightEnd(){
		if (moving)
			return;
		StartCoroutine (moveRight ());
	}
	/// <summary>
	/// Toggles the light off and on twice at 0.1 s steps and leaves it on; at 0.4 s it runs past
	/// the 0.3 s slide.
	/// </summary>
	IEnumerator setLightBlip(){
		light.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		light.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		light.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		light.SetActive(true);
		yield return new WaitForSeconds(0.1f);
	}
	/// <summary>
	/// Shifts every hero one spot left and makes the right neighbour the center. Spots from left to
	/// right are x -0.91, 1.45, 4, 6.68 and 9.08; the center uses y1 and scale 1, the rest y2 and
	/// scale 0.8. With idChinh 1: hero 4 jumps from -0.91 to 9.08, 1 goes to 1.45, 2 to center, 0
	/// to -0.91, 3 to 6.68, and idChinh becomes 2.
	/// </summary>
	IEnumerator moveLeft(){
		StartCoroutine(setLightBlip());
		// All equip buttons are hidden during the slide; changeStateHero shows only the new
		// center's button afterwards.
		for(int i=0;i < btnEquips.Length; i++){
			btnEquips[i].SetActive(false);
		}
		moving=true;
		int idBienLeft=idChinh-2;
		// Wraps idChinh-2 into 0 to 4, the same as (idChinh+3)%5.
		if(idBienLeft==-1) idBienLeft=4;
		else if(idBienLeft==-2) idBienLeft=3;
		// The far-left hero is placed directly, not tweened, on the empty far-right spot, where it
		// stays after the slide.
		heros[idBienLeft].transform.position=new Vector3(9.08f,y2,0f);
		iTween.ScaleTo(heros[idChinh],iTween.Hash("scale",new Vector3(0.8f,0.8f,1.0f),"time",duration,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(heros[idChinh],iTween.Hash("position",new Vector3(1.45f,y2,0f),"time",duration,"easetype",iTween.EaseType.linear));
		int idRight=(idChinh+1)%5;
		iTween.ScaleTo(heros[idRight],iTween.Hash("scale",new Vector3(1f,1f,1f),"time",duration,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(heros[idRight],iTween.Hash("position",new Vector3(4f,y1,0f),"time",duration,"easetype",iTween.EaseType.linear));
		int idLeft=idChinh-1;
		if(idLeft<0) idLeft=4;
		iTween.ScaleTo(heros[idLeft],iTween.Hash("scale",new Vector3(0.8f,0.8f,1.0f),"time",duration,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(heros[idLeft],iTween.Hash("position",new Vector3(-0.91f,y2,0f),"time",duration,"easetype",iTween.EaseType.linear));
		int idBienRight=(idChinh+2)%5;
		iTween.ScaleTo(heros[idBienRight],iTween.Hash("scale",new Vector3(0.8f,0.8f,1.0f),"time",duration,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(heros[idBienRight],iTween.Hash("position",new Vector3(6.68f,y2,0f),"time",duration,"easetype",iTween.EaseType.linear));
		

		// idChinh changes before the wait, but moving keeps input blocked until the new center's
		// button is set up.
		idChinh=idRight;
		yield return new WaitForSeconds(duration);
		changeStateHero();
		moving=false;
	}
	/// <summary>
	/// Mirror of moveLeft, making the left neighbour the center. With idChinh 1: hero 3 jumps from
	/// 9.08 to -0.91, 4 goes to 1.45, 0 to center, 1 to 6.68, 2 to 9.08, and idChinh becomes 0.
	/// </summary>
	IEnumerator moveRight(){
		StartCoroutine(setLightBlip());
		for(int i=0;i < btnEquips.Length; i++){
			btnEquips[i].SetActive(false);
		}
		moving=true;
		int idBienLeft=(idChinh+2)%5;
		// Placed directly from the far-right spot onto the far-left one, where it stays after the
		// slide.
		heros[idBienLeft].transform.position=new Vector3(-0.91f,y2,0f);
		iTween.ScaleTo(heros[idChinh],iTween.Hash("scale",new Vector3(0.8f,0.8f,1.0f),"time",duration,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(heros[idChinh],iTween.Hash("position",new Vector3(6.68f,y2,0f),"time",duration,"easetype",iTween.EaseType.linear));
		int idRight=(idChinh+1)%5;
		iTween.ScaleTo(heros[idRight],iTween.Hash("scale",new Vector3(0.8f,0.8f,1.0f),"time",duration,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(heros[idRight],iTween.Hash("position",new Vector3(9.08f,y2,0f),"time",duration,"easetype",iTween.EaseType.linear));
		int idLeft=idChinh-1;
		if(idLeft<0) idLeft=4;
		iTween.ScaleTo(heros[idLeft],iTween.Hash("scale",new Vector3(1f,1f,1f),"time",duration,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(heros[idLeft],iTween.Hash("position",new Vector3(4f,y1,0f),"time",duration,"easetype",iTween.EaseType.linear));
		int idBienRight=idChinh-2;
		if(idBienRight==-1) idBienRight=4;
		else if(idBienRight==-2) idBienRight=3;
		iTween.ScaleTo(heros[idBienRight],iTween.Hash("scale",new Vector3(0.8f,0.8f,1.0f),"time",duration,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(heros[idBienRight],iTween.Hash("position",new Vector3(1.45f,y2,0f),"time",duration,"easetype",iTween.EaseType.linear));
		idChinh=idLeft;
		yield return new WaitForSeconds(duration);
		
		changeStateHero();
		moving=false;
	}
	/// <summary>
	/// Shows the centered hero's equip button, mapping slot to equip id: slot 0 to id 2, slot 1 to
	/// id 1, slot 3 to id 3 and slot 4 to id 4.
	/// </summary>
	public void changeStateHero(){
		// Slot index 2 has no buyable hero and shows only the "coming" label, so the equip button
		// and state lookup are skipped for it.
		if(idChinh==2){
			coming.gameObject.SetActive(true);
			return;
		}
		coming.gameObject.SetActive(false);
		if(idChinh!=3){
			// Every centered hero except the one in slot 3 switches to its choose animation.
			heros[idChinh].transform.GetChild(0).GetComponent<SkeletonAnimation>().AnimationName="choose";
		}
		int stateEquip=0;
		if(idChinh==0) stateEquip=getEquipState(2); //xhk
		else if(idChinh==1) stateEquip=getEquipState(1); //harry
		else if(idChinh==3) stateEquip=getEquipState(3); //metxi
		else if(idChinh==4) stateEquip=getEquipState(4); //optimis
		
		btnEquips[idChinh].SetActive(true);
		
		// State 2 shows equip with sprite 51 and state 1 upgrade with sprite 4, the same looks the
		// touchBtnEquip handlers set.
		if(stateEquip==2){//hien equip
			btnEquips[idChinh].transform.GetChild(0).transform.GetChild(0).GetComponent<tk2dTextMesh>().Key="equip";
			btnEquips[idChinh].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
			btnEquips[idChinh].transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(51);
		}else if(stateEquip==1){//hien upgrade
			btnEquips[idChinh].transform.GetChild(0).transform.GetChild(0).GetComponent<tk2dTextMesh>().Key="upgrade";
			btnEquips[idChinh].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
			btnEquips[idChinh].transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(4);
		}else{//lockKey
			// Any other state, the default 3 included, only changes the label key; the sprite and
			// second child keep whatever they showed before.
			btnEquips[idChinh].transform.GetChild(0).transform.GetChild(0).GetComponent<tk2dTextMesh>().Key="unlock";
		}
	}
}
