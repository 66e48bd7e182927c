/*
 * Pulses the sprite's alpha between aMin and aMax, stepping 0.02 each frame and reversing
 * direction at either bound, where alpha is clamped so it never overshoots.
 */
using UnityEngine;

public class ControlChe : MonoBehaviour {
		public tk2dSlicedSprite sprite;
		private float aMin = 0.4f;
		private float aMax = 0.7f;
		private bool isLen = true;
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
				Color _myColor = sprite.color;
				if (isLen) {
						// From 0.4 it takes about fifteen frames to reach 0.7, so the pulse speed
						// follows the frame rate.
						_myColor.a +=0.02f;
						if(_myColor.a >= aMax){
								isLen = false;
								_myColor.a = aMax;
						}
						sprite.color = _myColor;
				} else {
						_myColor.a -= 0.02f;
						if (_myColor.a <= aMin) {
								isLen = true;
								_myColor.a = aMin;
						}
						sprite.color = _myColor;
				}
		}

		/// <summary>
		/// Snaps alpha to aMin and sets the rising direction, so the pulse restarts from its lowest
		/// point.
		/// </summary>
		public void resetControlChe(){
				Color _myColor = sprite.color;
				_myColor.a = aMin;
				sprite.color = _myColor;
				isLen = true;
		}
}
