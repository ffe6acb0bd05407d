/*
 * Switches all audio by setting AudioListener.volume to 1 or 0 and shows the matching on or off
 * sprite. Sound starts enabled in Awake and is applied in Start. SetEnable and SwichEnable change
 * the flag and apply it at once.
 */
using UnityEngine;

namespace Library
{
	public class Muter2D : MonoBehaviour {

		public SpriteRenderer imgSoundOn;
		public SpriteRenderer imgSoundOff;

		public bool soundEnabled { get; private set; }

		public void SetEnable(bool val) {
			soundEnabled = val;
			SetSound ();
		}

		public void SwichEnable() {
			soundEnabled = !soundEnabled;
			SetSound ();
		}

		void SetSound() {
			// Both sprites are hidden first so exactly one ends visible.
			imgSoundOn.renderer.enabled = false;
			imgSoundOff.renderer.enabled = false;
			D.Log ("VOLUME:" + AudioListener.volume, false);

			if (soundEnabled) {
				imgSoundOn.renderer.enabled = true;
				AudioListener.volume = 1.0f;
			
			} else {
				imgSoundOff.renderer.enabled = true;
				AudioListener.volume = 0.0f;
			}
		}

		void Awake() {
			soundEnabled = true;
		}

		// Use this for initialization
		void Start () {
			SetSound ();
		}
		
		// Update is called once per frame
		void Update () {
		
		}
	}
}
