/*
 * Runs the vehicle shop panel for four vehicles and keeps, in PlayerPrefs, how many of each are
 * owned and which one is equipped. curItem holds the selected vehicle as 1 to 4, and the infoVer,
 * value and positionChoice tables are read at curItem-1. Each select handler sets curItem,
 * recomputes the equip button, shows that vehicle's spine object and redraws the bars through
 * changeBar. The buy and equip handlers write through the static setters. The static stat getters
 * turn the equipped id into battle numbers.
 */
using UnityEngine;

public class ControlVehicles : MonoBehaviour {
	/// <summary>
	/// Each row is one vehicle's damage, health and speed level. changeBar fills that many of the
	/// six segments in each bar.
	/// </summary>
	private int[,] infoVer = {{3,3,4},{2,3,4},{4,3,3},{2,4,2}};
	/// <summary>
	/// Gold price of each vehicle. It is charged on purchase and also shown by changeBar.
	/// </summary>
	private int[] value = {10000,10000,10000,10000};
	/// <summary>
	/// Key prefix for owned counts, which are stored per vehicle as the prefix followed by the id.
	/// </summary>
	public const string NUM_VER = "NUM_VER";
	/// <summary>
	/// Holds the equipped vehicle id. When nothing has been stored, it reads as 0.
	/// </summary>
	public const string EQUIP_VEH = "EQUIP_VEH";

	public GameObject valueVer;
	public GameObject spineVer1;
	public GameObject spineVer2;
	public GameObject spineVer3;
	public GameObject spineVer4;
	public GameObject barDamage;
	public GameObject barHealth;
	public GameObject barSpeed;
	public GameObject btnEquip;
	public tk2dTextMesh[] numVer;
	private int curItem;
	
	public tk2dTextMesh tmGold;
	/// <summary>
	/// Local x,y of the selection highlight under each vehicle, indexed by curItem-1.
	/// </summary>
	private float[,] positionChoice = {{-2.45f,-1.55f},{-1.3f,-1.55f},{-0.15f,-1.55f},{1f,-1.55f}};
	public GameObject choiceItem;
	public GameObject notification;
	// Use this for initialization
	void Start () {
		// Only vehicles with a positive count get their counter enabled and filled. The others
		// stay as the scene left them.
		for (int i = 1; i <= 4; i++) {
			if(getNumVer(i) > 0){
				numVer[i-1].gameObject.SetActive(true);
				numVer[i-1].text = "x" + getNumVer(i);
			}
		}
		curItem = 1;
		// Vehicle 1 is preselected, so the equip button shows only if it is owned and not already
		// equipped.
		if(getEquipState() == 1){
			btnEquip.SetActive(false);
		}else{
			if(getNumVer(curItem) > 0){
				btnEquip.SetActive(true);
			}else{
				btnEquip.SetActive(false);
			}
		}
		spineVer1.SetActive(true);
		spineVer2.SetActive(false);
		spineVer3.SetActive(false);
		spineVer4.SetActive(false);
		changeBar();
    }
	// Update is called once per frame
	void Update () {
	
	}
	
	private void touchBtnBuy(){
		// Caps ownership at 100. At a count of 99 one more purchase is allowed, and at 100 the tap
		// does nothing.
		if(getNumVer(curItem) > 99){
			return;
		}
		// With too little gold the notification opens with the no_money key, and neither gold nor
		// count changes.
		if(GameSetting.getGold() < value[curItem-1]){
			notification.SetActive(true);
			notification.GetComponent<Notification>().txtNotification.Key = "no_money";
			return;
		}
		SoundManager.Instance.btnClickTouch();
		setNumVer(curItem, getNumVer(curItem) + 1);
		GameSetting.setGold(GameSetting.getGold() - value[curItem-1]);
		// Animates the gold label from EffectGold's curMoney to the new saved balance.
		StartCoroutine(tmGold.GetComponent<EffectGold>().setTien(GameSetting.getGold()));
		if(getNumVer(curItem) > 0){
			numVer[curItem-1].gameObject.SetActive(true);
			numVer[curItem-1].text = "x" + getNumVer(curItem);
		}
		// Uses the same rule as selection: the equip button shows only when the vehicle is owned
		// and is not the equipped one.
		if(getEquipState() == curItem){
				btnEquip.SetActive(false);
			}else{
				if(getNumVer(curItem) > 0){
					btnEquip.SetActive(true);
				}else{
					btnEquip.SetActive(false);
				}
			}
	}
	
	private void touchBtnEquip(){
		// Ownership is not checked here. The handler relies on btnEquip showing only for owned
		// vehicles.
		setEquipState(curItem);
		btnEquip.SetActive(false);
		SoundManager.Instance.btnClickTouch();
	}
	
	void touchBtnItem1(){
		curItem = 1;
		if(getEquipState() == curItem){
			btnEquip.SetActive(false);
		}else{
			if(getNumVer(curItem) > 0){
				btnEquip.SetActive(true);
			}else{
				btnEquip.SetActive(false);
			}
		}
		spineVer1.SetActive(true);
		spineVer2.SetActive(false);
		spineVer3.SetActive(false);
		spineVer4.SetActive(false);
		changeBar();
		// z of -2 keeps the highlight at a fixed depth in front of the item row.
		choiceItem.transform.localPosition = new Vector3(positionChoice[curItem-1,0], positionChoice[curItem-1,1], -2);
	}
	void touchBtnItem2(){
		curItem = 2;
		if(getEquipState() == curItem){
			btnEquip.SetActive(false);
		}else{
			if(getNumVer(curItem) > 0){
				btnEquip.SetActive(true);
			}else{
				btnEquip.SetActive(false);
			}
		}
		spineVer1.SetActive(false);
		spineVer2.SetActive(true);
		spineVer3.SetActive(false);
		spineVer4.SetActive(false);
		changeBar();
		choiceItem.transform.localPosition = new Vector3(positionChoice[curItem-1,0], positionChoice[curItem-1,1], -2);
	}
	void touchBtnItem3(){
		curItem = 3;
		if(getEquipState() == curItem){
			btnEquip.SetActive(false);
		}else{
			if(getNumVer(curItem) > 0){
				btnEquip.SetActive(true);
			}else{
				btnEquip.SetActive(false);
			}
		}
		spineVer1.SetActive(false);
		spineVer2.SetActive(false);
		spineVer3.SetActive(true);
		spineVer4.SetActive(false);
		changeBar();
		choiceItem.transform.localPosition = new Vector3(positionChoice[curItem-1,0], positionChoice[curItem-1,1], -2);
	}
	void touchBtnItem4(){
		curItem = 4;
		if(getEquipState() == curItem){
			btnEquip.SetActive(false);
		}else{
			if(getNumVer(curItem) > 0){
				btnEquip.SetActive(true);
			}else{
				btnEquip.SetActive(false);
			}
		}
		spineVer1.SetActive(false);
		spineVer2.SetActive(false);
		spineVer3.SetActive(false);
		spineVer4.SetActive(true);
		changeBar();
		choiceItem.transform.localPosition = new Vector3(positionChoice[curItem-1,0], positionChoice[curItem-1,1], -2);
	}
	void touchBtnItem5(){
		
	}
	void touchBtnItem6(){
		
	}
	
	
	/// <summary>
	/// Each write is saved at once, so a purchase survives the app closing.
	/// </summary>
	public static void setNumVer(int id, int state){
		PlayerPrefs.SetInt(NUM_VER + id, state);
		PlayerPrefs.Save();
	}
	public static int getNumVer(int id){
		return PlayerPrefs.GetInt(NUM_VER + id, 0);
	}
	
	public static void setEquipState(int state){
		PlayerPrefs.SetInt(EQUIP_VEH, state);
		PlayerPrefs.Save();
	}
	public static int getEquipState(){
		return PlayerPrefs.GetInt(EQUIP_VEH, 0);
	}
	
	/// <summary>
	/// Damage is 30 plus 6 per level. For example, vehicle 1 at level 3 gives 48. These getters
	/// read the row at equipped id minus one.
	/// </summary>
	public static int getDameVehicles(){
		int[,] dameVer = {{3,3,4},{2,3,4},{4,3,3},{2,4,2}};
		return (30 + dameVer[getEquipState()-1,0]*6);
	}
	
	/// <summary>
	/// Health is 150 plus 30 per level, so vehicle 2 at level 3 gives 240.
	/// </summary>
	public static int getHealthVehicles(){
		int[,] dameVer = {{3,3,4},{2,3,4},{4,3,3},{2,4,2}};
		return (150 + dameVer[getEquipState()-1,1]*30);
	}
	
	/// <summary>
	/// Speed is 1.8 plus 4 per level, so vehicle 3 at level 3 gives 13.8.
	/// </summary>
	public static float getSpeedVehicles(){
		int[,] dameVer = {{3,3,4},{2,3,4},{4,3,3},{2,4,2}};
		return (1.8f + dameVer[getEquipState()-1,2]*4);
	}
	/// <summary>
	/// First resets all six segments of each bar to sprite 66, then sets the first n to sprite 59.
	/// For vehicle 4 that fills damage 2, health 4 and speed 2. Each bar object needs at least six
	/// children.
	/// </summary>
	private void changeBar(){
		int valueDamage = infoVer[curItem-1,0];
		int valueHealth = infoVer[curItem-1,1];
		int valueSpeed = infoVer[curItem-1,2];
		
		for (int i = 0; i < 6; i++) {
			barDamage.transform.GetChild(i).GetComponent<tk2dSprite>().SetSprite(66);
			barHealth.transform.GetChild(i).GetComponent<tk2dSprite>().SetSprite(66);
			barSpeed.transform.GetChild(i).GetComponent<tk2dSprite>().SetSprite(66);
		}
		for (int i = 0; i < valueDamage; i++) {
			barDamage.transform.GetChild(i).GetComponent<tk2dSprite>().SetSprite(59);
		}
		for (int i = 0; i < valueHealth; i++) {
			barHealth.transform.GetChild(i).GetComponent<tk2dSprite>().SetSprite(59);
		}
		for (int i = 0; i < valueSpeed; i++) {
			barSpeed.transform.GetChild(i).GetComponent<tk2dSprite>().SetSprite(59);
		}
		// The price text goes into the first child of valueVer.
		valueVer.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = string.Empty + value[curItem -1];
	}
}
