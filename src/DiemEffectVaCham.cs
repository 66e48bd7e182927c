using UnityEngine;

/// <summary>
/// On a player's weapon: where it touches an enemy, its hit effect appears, under midGame so that
/// it stays where the hit was.
/// </summary>
public class DiemEffectVaCham : MonoBehaviour {
	public Transform midGame;
	public GameObject effectVaCham;

	void OnTriggerEnter (Collider col) {
		MoTaVatThe moTaVatThe = col.gameObject.GetComponent<MoTaVatThe>();
		if (moTaVatThe != null && (moTaVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Enemy || moTaVatThe.typeVatThe == MoTaVatThe.TYPE_VATTHE.Boss_Enemy)) {
			GameObject effect = Instantiate(effectVaCham) as GameObject;
			effect.transform.parent = midGame;
			effect.transform.position = transform.position;
			effect.SetActive(true);
		}
	}
}
