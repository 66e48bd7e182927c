/*
 * Declares a data holder for one placed piece of land and a MonoBehaviour that keeps land prefab
 * references and two lists. Start and Update are empty, so none of the code shown fills the lists
 * or instantiates the prefabs.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Describes one land placement: its kind, the spawned objects, position, size and indexTang;
/// checkShow starts false.
/// </summary>
public class ItemLandInfo
{
		/// <summary>
		/// Lists LEN before XUONG but TREN_XUONG before TREN_LEN, the reverse of the last two
		/// members of LandTideScript.TYPE_LAND, so converting between these enums by integer value
		/// would swap those two.
		/// </summary>
		public enum TYPE_LAND_INFO
		{
				NGANG_DUOI, NGANG_TREN, LEN, XUONG, DE,
				TREN_NGANG_DUOI,TREN_XUONG,TREN_LEN
		};

		public TYPE_LAND_INFO typeInfo = TYPE_LAND_INFO.NGANG_DUOI;
		public List<GameObject>listLand =  new List<GameObject>();
		public float positionLandX = 0;
		public float positionLandY = 0;
		public int indexTang = 0;
		public float width = 0;
		public float height = 0;

		public bool checkShow = false;
}

public class CreateMapTrenKhong : MonoBehaviour {


		List<GameObject> arrPrefabLandShow =  new List<GameObject>();
		/// <summary>
		/// SerializeField lets the Inspector assign these private prefabs.
		/// </summary>
		[SerializeField] private GameObject prefabLandNgangTren;
		[SerializeField] private GameObject prefabLandNgangDuoi;
		[SerializeField] private GameObject prefabLandDocXuong;
		[SerializeField] private GameObject prefabLandDocLen;
		[SerializeField] private GameObject prefabLandDe1;
		[SerializeField] private GameObject prefabLandDe2;
		// Use this for initialization
		void Start ()
		{
	
		}
	
	
		List<ItemLandInfo>arrLandInfo =  new List<ItemLandInfo>();

		// Update is called once per frame
		void Update ()
		{
		}
}
