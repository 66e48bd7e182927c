using UnityEngine;

public class MoTaVatThe : MonoBehaviour {
	
	/// <summary>
	/// Unity stores enum fields as their int value, so inserting or reordering entries changes what
	/// saved objects mean.
	/// </summary>
	public enum TYPE_VATTHE {
		Land,Player,AttackPlayer,AttackEnemy,Enemy,Boss_Enemy,AttackBossEnemy,Bay_min,
		Hom_sat,Cua_chan,Cot_set,ThangMay,Item_MuaBom,Boom_MuaBom,Coin,ItemModel,ThangCuonTien,ThangMayMap5,Unknown,Vat_the,ground,
	};
	
	public int enemyLoai = 0;
	public TYPE_VATTHE typeVatThe = TYPE_VATTHE.Unknown;

	// Use this for initialization
	void Start (){
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
