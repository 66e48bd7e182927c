/*
 * Runs a bomb-call effect. Update moves the item down or up depending on bongDo's current
 * animation frame. goiBoom and goiBoomNLan hide bongDo and spawn copies of tenLua as children.
 * Each copy stays in arrTenLua until boomNo spawns a destroy effect at its spot, detaches its
 * first child, destroys it and removes it from the list. setupDamBoom gives one damage index to
 * both weapon infos.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MuaBom : MonoBehaviour {
	public GameObject item;
	public tk2dSpriteAnimator bongDo;
	public tk2dSpriteAnimator tenLua;
	public tk2dSpriteAnimator destroy;
	public InfoWeapon infW1;
	public InfoWeapon infW2;
	private List<tk2dSpriteAnimator> arrTenLua = new List<tk2dSpriteAnimator>();
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void setupDamBoom(int dam){
		infW1.indexDam = dam;
		infW2.indexDam = dam;
	}
	public void goiBoom(){
		bongDo.gameObject.SetActive(false);
		for(int i=0;i<5;i++){
			// For i from 0 to 4 this gives (2,4), (4,5.5), (6,7), (8,8.5) and (10,10), a rising
			// diagonal.
			addTenLua(2+2*i,4+1.5f*i);
		}
	}
	public void goiBoomNLan(){
		StartCoroutine(goiBoomNLanDay());
	}
	IEnumerator goiBoomNLanDay(){
		bongDo.gameObject.SetActive(false);
		for(int j=0;j<3;j++){
			for(int i=0;i<5;i++){
				// There are three waves 0.4 s apart, each shifted 0.5 right of the one before, so
				// 15 copies are spawned in all.
				addTenLua(2+2*i + j*0.5f,4+1.5f*i);
			}
			yield return new WaitForSeconds(0.4f);	
		}
	}
	public void boomNo(tk2dSpriteAnimator gameObj){
		addDestroy(gameObj.transform.localPosition.x,gameObj.transform.localPosition.y);
		if(gameObj.transform.childCount > 0){
			if(gameObj.transform.GetChild(0) != null){
				gameObj.transform.GetChild(0).gameObject.SetActive(true);
				// Detaching the child keeps it alive when its parent is destroyed just below.
				gameObj.transform.GetChild(0).parent = null;
			}
		}
		Destroy(gameObj.gameObject);
		arrTenLua.Remove(gameObj);
	}
	// Update is called once per frame
	void Update () {
		if(bongDo.CurrentClip != null){
			int indexFrame = bongDo.CurrentFrame;
			if(indexFrame <= 3){
				if(item.transform.localPosition.y >= 0.45f){
					item.transform.localPosition = new Vector3(0,item.transform.localPosition.y-0.01f,0);
				}
			}else{
				if(item.transform.localPosition.y <= 0.6f){
					item.transform.localPosition = new Vector3(0,item.transform.localPosition.y+0.01f,0);
				}
			}
		}
	}
	public void addTenLua(float xTenLua,float yTenLua){
		tk2dSpriteAnimator obj = Instantiate(tenLua) as tk2dSpriteAnimator;
		obj.transform.parent = transform;
		obj.gameObject.SetActive(true);
		obj.transform.localPosition = new Vector3(xTenLua,yTenLua,0);
		arrTenLua.Add(obj);
	}
	public void addDestroy(float xDestroy,float yNo){
		tk2dSpriteAnimator obj = Instantiate(destroy) as tk2dSpriteAnimator;
		obj.transform.parent = transform;
		obj.gameObject.SetActive(true);
		obj.transform.localPosition = new Vector3(xDestroy,yNo-0.45f,0);
	}
}
