/*
 * Drives a timed hazard for the map picked by CreateMapDuoiDat.indexMap1. Start reparents four
 * HideAnimationStop sets under that map's parent and leaves the component enabled only on map 2.
 * When Update's countdown expires, a random pattern plays one or more sets and fires the SamChop
 * flicker with each. After each pattern, rain starts, or if it is already raining it may stop.
 * While raining, objectMuaTo is shown, the listed sprites turn gray and the next wait is longer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ThienNhan : MonoBehaviour {
	
	public Transform parentMap1Set;
	public Transform parentMap2Set;
	public Transform parentMap3Set;
	public Transform parentMap4Set;
	public Transform parentMap5Set;

	public GameObject objectMuaTo;

	public SamChop samChop;

	public HideAnimationStop set1;
	public HideAnimationStop set2;
	public HideAnimationStop set3;
	public HideAnimationStop set4;

	private bool isMua = false;
	public List<Renderer> arrRenderChange;

	/// <summary>
	/// Exclusive upper bound of the integer extra wait: Random.Range(0, 5) adds 0 to 4 seconds, so
	/// waits while raining run 6 to 10 seconds.
	/// </summary>
	private int timeSetupThem = 5;
	private float timeSetupSet = 6;
	/// <summary>
	/// Countdown in seconds; starting at 6 delays the first pattern by six seconds of enabled
	/// Update time.
	/// </summary>
	public float countTimeSetupSet = 6;
	private float delayTime = 0.8f;

	void Start () {
		if(CreateMapDuoiDat.indexMap1 != 2)
		{
			// Disabling stops Update, but the rest of Start still runs, so the sets are reparented
			// on every map from 1 to 5.
			enabled = false;
		}
		objectMuaTo.SetActive(false);

		if(CreateMapDuoiDat.indexMap1 == 1)
		{
			set1.transform.parent = parentMap1Set;
			set2.transform.parent = parentMap1Set;
			set3.transform.parent = parentMap1Set;
			set4.transform.parent = parentMap1Set;
		}
		else if(CreateMapDuoiDat.indexMap1 == 2)
		{
			set1.transform.parent = parentMap2Set;
			set2.transform.parent = parentMap2Set;
			set3.transform.parent = parentMap2Set;
			set4.transform.parent = parentMap2Set;
		}
		else if(CreateMapDuoiDat.indexMap1 == 3)
		{
			set1.transform.parent = parentMap3Set;
			set2.transform.parent = parentMap3Set;
			set3.transform.parent = parentMap3Set;
			set4.transform.parent = parentMap3Set;
		}
		else if(CreateMapDuoiDat.indexMap1 == 4)
		{
			set1.transform.parent = parentMap4Set;
			set2.transform.parent = parentMap4Set;
			set3.transform.parent = parentMap4Set;
			set4.transform.parent = parentMap4Set;
		}
		else if(CreateMapDuoiDat.indexMap1 == 5)
		{
			set1.transform.parent = parentMap5Set;
			set2.transform.parent = parentMap5Set;
			set3.transform.parent = parentMap5Set;
			set4.transform.parent = parentMap5Set;
		}
	}
	
	void Update () {
		updateSetupSet();
	}
	void updateSetupSet()
	{
		if(countTimeSetupSet > 0)
		{
			countTimeSetupSet -= Time.deltaTime;
		}
		else
		{
			createSet();
			if(isMua)
			{
				// isMua is read right after the coroutine starts. A one-set pattern has no yield,
				// so it has already toggled rain by this point; longer patterns toggle rain later,
				// so here they still see the old state.
				countTimeSetupSet = timeSetupSet + Random.Range(0, timeSetupThem);
			}
			else
			{
				countTimeSetupSet = timeSetupSet;
			}
		}
	}
	public void setupSam()
	{
		samChop.setupChop();
	}
	public void setupMua()
	{
		isMua = true;
		objectMuaTo.SetActive(true);
		// Each entry needs a tk2dSprite on its GameObject for the tint to apply.
		for(int i = 0; i < arrRenderChange.Count; i++)
		{
			arrRenderChange[i].gameObject.GetComponent<tk2dSprite>().color = Color.gray;
		}
	}
	public void stopMua()
	{
		isMua = false;
		objectMuaTo.SetActive(false);
		for(int i = 0; i < arrRenderChange.Count; i++)
		{
			arrRenderChange[i].gameObject.GetComponent<tk2dSprite>().color = Color.white;
		}
	}
	
	//random set;
	public void createSet()
	{
		// Integer Random.Range excludes the upper bound, so the pattern level is 1 to 4.
		StartCoroutine(createSet(Random.Range(1, 5)));
	}
	IEnumerator createSet(int indexLv)
	{
		if(indexLv == 1)
		{
			int indexSet = Random.Range(1, 5);
			
			switch(indexSet)
			{
			case 1:
				set1.playAnimationSet();
				setupSam();
				break;
			case 2:
				set2.playAnimationSet();
				setupSam();
				break;
			case 3:
				set3.playAnimationSet();
				setupSam();
				break;
			case 4:
				set4.playAnimationSet();
				setupSam();
				break;
			}
		}
		else if(indexLv == 2)
		{
			// Values 1 to 6 pick each of the six unordered pairs of sets; the second set starts
			// 0.8 seconds after the first.
			int indexSet = Random.Range(1, 7);
			
			switch(indexSet)
			{
			case 1:
				set1.playAnimationSet();
				setupSam();
				yield return new WaitForSeconds(delayTime);
				set2.playAnimationSet();
				setupSam();
				break;
			case 2:
				set1.playAnimationSet();
				setupSam();
				yield return new WaitForSeconds(delayTime);
				set3.playAnimationSet();
				setupSam();
				break;
			case 3:
				set1.playAnimationSet();
				setupSam();
				yield return new WaitForSeconds(delayTime);
				set4.playAnimationSet();
				setupSam();
				break;
			case 4:
				set2.playAnimationSet();
				setupSam();
				yield return new WaitForSeconds(delayTime);
				set3.playAnimationSet();
				setupSam();
				break;
			case 5:
				set2.playAnimationSet();
				setupSam();
				yield return new WaitForSeconds(delayTime);
				set4.playAnimationSet();
				setupSam();
				break;
			case 6:
				set3.playAnimationSet();
				setupSam();
				yield return new WaitForSeconds(delayTime);
				set4.playAnimationSet();
				setupSam();
				break;
			}
		}
		else if(indexLv == 3)
		{
			set3.playAnimationSet();
			setupSam();
			yield return new WaitForSeconds(delayTime);
			set2.playAnimationSet();
			setupSam();
			yield return new WaitForSeconds(delayTime);
			set1.playAnimationSet();
			setupSam();
		}
		else
		{
			// Level 4 plays all four sets in order, 0.8 seconds apart, so the last starts 2.4
			// seconds after the first.
			set1.playAnimationSet();
			setupSam();
			yield return new WaitForSeconds(delayTime);
			set2.playAnimationSet();
			setupSam();
			yield return new WaitForSeconds(delayTime);
			set3.playAnimationSet();
			setupSam();
			yield return new WaitForSeconds(delayTime);
			set4.playAnimationSet();
			setupSam();
		}
		if(!isMua)
		{
			setupMua();
		}
		else
		{
			// The range gives 1 to 99; values 1 to 19 stop the rain, about a 19 percent chance per
			// pattern.
			int random = Random.Range(1, 100);
			if(random < 20)
			{
				stopMua();
			}
		}
	}
}
