/*
 * Keeps its own renderer hidden until playAnimationSet starts a coroutine. The coroutine moves a
 * separate animator near the player, shows the renderer, plays the clip named by idStr and hides
 * the renderer once that clip stops.
 */
using UnityEngine;
using System.Collections;

public class HideAnimationStop : MonoBehaviour {
		public tk2dSpriteAnimator newAnimator;
		public string idStr = "Set1";
		// Use this for initialization
		void Start ()
		{
				GetComponent<Renderer> ().enabled = false;
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		public void playAnimationSet(){
				StartCoroutine (CallAnim ());
		}

		IEnumerator CallAnim(){
				if (newAnimator != null) {
						newAnimator.transform.parent = transform.parent;
						// X is the player's x plus a random offset from -0.5 to 6; y is the
						// camera's y plus 4, jittered by up to 0.7 either way; z keeps this
						// object's depth.
						newAnimator.transform.position = new Vector3 (ControlCreate.player.transform.position.x+Random.Range(-0.5f,6), CreateMapDuoiDat.Instance.camera.transform.position.y +4 + Random.Range(-0.7f,0.7f)
								,transform.position.z);
						GetComponent<Renderer> ().enabled = true;
						newAnimator.Play (idStr);
						// Yields one frame per pass until the clip ends.
						while (newAnimator.IsPlaying (idStr)) {
								yield return null;
						}
						GetComponent<Renderer> ().enabled = false;
				}
		}
}
