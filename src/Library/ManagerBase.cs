/*
 * Base for scene managers. Awake adds a FadeControl and fades in from black. MoveSheneByStr fades
 * to black, then a coroutine loads the named level once the fader is no longer active. Update
 * drives _seqMan, which a derived class must assign before the first Update.
 */
using UnityEngine;
using System.Collections;

namespace Library {
	public abstract class ManagerBase : MonoBehaviour {
		protected FadeControl _fader;
		protected SequenceManager _seqMan;
		public float fadeSec = 1.0f;
		public SystemLanguage langage = SystemLanguage.English;
		bool isMoving = false;
		
		public virtual void Quit() {
			Application.Quit();
		}
		public bool IsFading() {
			return _fader.isActive();
		}
		protected void MoveSheneByStr(string sheneName) {
			SheneFadeMove(sheneName);
		}
		private void SheneFadeMove(string name) {
			// Further requests are ignored once isMoving is set, and nothing in this class clears
			// it.
			if(isMoving) {return;}
			isMoving = true;
			D.Log ("from:"+Application.loadedLevelName, false);
			_fader.fade(fadeSec, new Color(0f, 0f, 0f, 0), new Color(0f, 0f, 0f, 1f));
			StartCoroutine(FadeMover(name));
			D.Log ("to:"+name, false);
		}
		private IEnumerator FadeMover(string name) {
			while(true) {
				if(_fader.isActive() == false) {
					Application.LoadLevel(name);
					yield break;
				}
				// Polls the fader once per frame.
				yield return 0;
			}
		}

		protected virtual void Awake() {
			D.Log ("BASE AWAKE", false);
			_fader = gameObject.AddComponent<FadeControl>();
			_fader.fade(fadeSec, new Color(0f, 0f, 0f, 1f), new Color(0f, 0f, 0f, 0));
		}
		protected virtual void Start () {
		}
		//********** Update **********
		protected virtual void Update () {
			_seqMan.Update();
		}

		
	}
}
