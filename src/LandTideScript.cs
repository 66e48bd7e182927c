/*
 * Tags a land piece with its kind and caches its size, which setupBefore measures from the
 * attached tk2dSprite.
 */
using UnityEngine;

public class LandTideScript : MonoBehaviour
{
		public enum TYPE_LAND{NGANG_DUOI,NGANG_TREN,DOC_LEN,DOC_XUONG,DE,
				TREN_NGANG_DUOI,TREN_DOC_LEN,TREN_DOC_XUONG};
		public bool checkDestroyRigidbody = false;
		public TYPE_LAND typeLand = TYPE_LAND.NGANG_DUOI;
		public float width= 0;
		public float height= 0;
		
		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		/// <summary>
		/// Width and height stay 0 until this runs; untrimmed bounds include the padding that
		/// sprite trimming removes.
		/// </summary>
		public void setupBefore(){
				Bounds bound = GetComponent<tk2dSprite> ().GetUntrimmedBounds ();
				height = bound.max.y - bound.min.y;
				width = bound.max.x - bound.min.x;
		}
}
