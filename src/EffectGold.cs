/*
 * Counts the number shown on this object's tk2dTextMesh from curMoney toward a target, one step
 * per frame. The step is 987 while the gap exceeds 1000, then 98 above 100, then 9 above 10, then
 * 1. Overshoot is clamped to the target. Counting from 0 to 2000 goes 987, 1974, 1983, 1992, then
 * 1993 to 2000 one at a time.
 */
using UnityEngine;
using System.Collections;

public class EffectGold : MonoBehaviour {
	/// <summary>
	/// Must be seeded with the displayed value, or the count starts from 0.
	/// </summary>
	public int curMoney = 0;
	// Use this for initialization
	void Start () {
		
	}
	
	public IEnumerator setTien(int realMoney){
		if(curMoney < realMoney){
			while(curMoney < realMoney){
				if(realMoney - curMoney > 1000){
					curMoney += 987;
				}else{
					if(realMoney - curMoney > 100){
						curMoney += 98;
					}else{
						if(realMoney - curMoney > 10){
							curMoney += 9;
						}else{
							curMoney++;
						}
					}
				}
				if(curMoney >= realMoney){
					curMoney = realMoney;
				}
				gameObject.GetComponent<tk2dTextMesh>().text = string.Empty + curMoney;
				// A zero-second wait resumes on a later frame, so each step is drawn.
				yield return new WaitForSeconds(0f);
			}
		}
		else{
			if(curMoney > realMoney){
				while(curMoney > realMoney){
				if(curMoney - realMoney > 1000){
					curMoney -= 987;
				}else{
					if(curMoney - realMoney > 100){
						curMoney -= 98;
					}else{
						if(curMoney - realMoney > 10){
							curMoney -= 9;
						}else{
							curMoney--;
						}
					}
				}
				if(curMoney <= realMoney){
					curMoney = realMoney;
				}
				gameObject.GetComponent<tk2dTextMesh>().text = string.Empty + curMoney;
				yield return new WaitForSeconds(0f);
			}
			}
		}

	}
	// Update is called once per frame
	void Update () {
	
	}
}
