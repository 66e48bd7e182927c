/*
 * Pushes an item away, then after one second shrinks it and moves it to a point offset from
 * ControlUi, reports indexItem to ControlCreate and destroys it.
 */
using UnityEngine;
using System.Collections;

public class ItemModel : MonoBehaviour {

	private float endX = 1;
	private float endY = 3.5f;

	public int indexItem = 1;

	void  Start (){

	}


	void  Update (){

	}

	public void setMoveEnd (){

		StartCoroutine(setupMove());
	

	}



	IEnumerator  setupMove (){

		// Clearing velocity first makes the push the same whatever motion the item already had.
		rigidbody.velocity = Vector3.zero;
		rigidbody.AddForce(700,350,0);	

		yield return new WaitForSeconds(1);

		Destroy(gameObject.GetComponent<BoxCollider>());


		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(0.3f,0.3f,transform.localScale.z),"time",0.3f,"easetype",iTween.EaseType.linear));
		// The target is ControlUi's position plus endX and endY, for example plus (1, 3.5), and
		// the item keeps its own z.
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(ControlUi.Instance.transform.position.x +endX,ControlUi.Instance.transform.position.y+endY,transform.position.z),"time",0.3f,"easetype",iTween.EaseType.linear,"onComplete","moveCompl"));
	}

	/// <summary>
	/// iTween calls this by name through onComplete once the move finishes.
	/// </summary>
	void  moveCompl (){
		
		ControlCreate.Instance.setCountItem(indexItem);
		Destroy(gameObject);
	}

}
