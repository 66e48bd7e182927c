/*
 * Plays a one-shot flicker on a tk2dSlicedSprite. The renderer starts hidden. setupChop launches a
 * coroutine that shows the renderer, steps the sprite's alpha through a fixed sequence and hides
 * it again. Calling setupChop while a flicker is running restarts it from the beginning instead of
 * running two at once.
 */
using UnityEngine;
using System.Collections;

public class SamChop : MonoBehaviour {
	
	/// <summary>
	/// Pause between alpha steps; the 17 steps take 17 × 0.07 = 1.19 seconds per flicker.
	/// </summary>
	private float delayTime = 0.07f;

	void Start () {
		renderer.enabled = false;
	}

	void Update () {
	
	}
	public void setupChop()
	{
		// Stopping by name first keeps only one chop running. Both calls must use the string form,
		// because Unity's StopCoroutine by name only stops coroutines that were started by name.
		StopCoroutine("chop");
		StartCoroutine("chop");
	}
	IEnumerator chop()
	{
		renderer.enabled = true;
		Color color = GetComponent<tk2dSlicedSprite>().color;
		color.a = 0.8f;
		GetComponent<tk2dSlicedSprite>().color = color;
		yield return new WaitForSeconds(delayTime);

		color = GetComponent<tk2dSlicedSprite>().color;
		color.a = 0;
		GetComponent<tk2dSlicedSprite>().color = color;
		yield return new WaitForSeconds(delayTime);
		
		color.a = 0;
		GetComponent<tk2dSlicedSprite>().color = color;
		yield return new WaitForSeconds(delayTime);
		
		color.a = 0.3f;
		GetComponent<tk2dSlicedSprite>().color = color;
		yield return new WaitForSeconds(delayTime);
		
		color.a = 0.8f;
		GetComponent<tk2dSlicedSprite>().color = color;
		yield return new WaitForSeconds(delayTime);
		
		color = GetComponent<tk2dSlicedSprite>().color;
		color.a = 0.4f;
		GetComponent<tk2dSlicedSprite>().color = color;
		yield return new WaitForSeconds(delayTime);
		
		color.a = 0;
		GetComponent<tk2dSlicedSprite>().color = color;
		yield return new WaitForSeconds(delayTime);
		
		color.a = 0.4f;
		GetComponent<tk2dSlicedSprite>().color = color;
		yield return new WaitForSeconds(delayTime);
		
		
		color.a = 0.8f;
		GetComponent<tk2dSlicedSprite>().color = color;
		yield return new WaitForSeconds(delayTime);
		
		color.a = 0.7f;
		GetComponent<tk2dSlicedSprite>().color = color;
		yield return new WaitForSeconds(delayTime);

		color.a = 0.5f;
		GetComponent<tk2dSlicedSprite>().color = color;
		yield return new WaitForSeconds(delayTime);

		color.a = 0.45f;
		GetComponent<tk2dSlicedSprite>().color = color;
		yield return new WaitForSeconds(delayTime);

		color.a = 0.4f;
		GetComponent<tk2dSlicedSprite>().color = color;
		yield return new WaitForSeconds(delayTime);

		color.a = 0.35f;
		GetComponent<tk2dSlicedSprite>().color = color;
		yield return new WaitForSeconds(delayTime);
		
		
		color.a = 0.3f;
		GetComponent<tk2dSlicedSprite>().color = color;
		yield return new WaitForSeconds(delayTime);
		
		color.a = 0.2f;
		GetComponent<tk2dSlicedSprite>().color = color;
		yield return new WaitForSeconds(delayTime);

		color.a = 0.1f;
		GetComponent<tk2dSlicedSprite>().color = color;
		yield return new WaitForSeconds(delayTime);
		
		// The last alpha, 0.1, stays on the sprite while it is hidden; the next run overwrites it
		// with 0.8 at its first step.
		renderer.enabled = false;
	}
}
