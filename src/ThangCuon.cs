/*
 * Sets the player's isThangCuonTien flag while an object whose MoTaVatThe type is Player touches
 * this collider, and clears the flag when contact ends. The flag is written on
 * ControlCreate.player's ControlPlayer, not on the colliding object. Enter always refreshes the
 * cached reference, while exit fetches it only if it is missing.
 */
using UnityEngine;

public class ThangCuon : MonoBehaviour {
	private ControlPlayer controlPlayer;
	
	void Start () {
	}

	void Update () {
	}
	void OnCollisionEnter(Collision col)
	{
		MoTaVatThe object1 = col.gameObject.GetComponent<MoTaVatThe>();
		if(object1 != null)
		{
			if(object1.typeVatThe == MoTaVatThe.TYPE_VATTHE.Player)
			{
				controlPlayer = ControlCreate.player.GetComponent<ControlPlayer>();
				if(!controlPlayer.isThangCuonTien)
				{
					controlPlayer.isThangCuonTien = true;
				}
			}
		}
	}
	void OnCollisionExit(Collision collisionInfo)
	{
		MoTaVatThe object1 = collisionInfo.gameObject.GetComponent<MoTaVatThe>();
		if(object1 != null)
		{
			if(object1.typeVatThe == MoTaVatThe.TYPE_VATTHE.Player)
			{
				if(controlPlayer == null)
				{
					controlPlayer = ControlCreate.player.GetComponent<ControlPlayer>();
				}
				if(controlPlayer.isThangCuonTien)
				{
					controlPlayer.isThangCuonTien = false;
				}
			}
		}
	}
}
