/*
 * Shows one chosen frame of the Animator's first state by starting it at the matching normalized
 * time, where each frame takes an equal 1/allFrameNum share.
 */
#define MODE_DEBUG
using UnityEngine;

using Library;

namespace Library {
	public class AnimatorFrameControler : MonoBehaviour {
		private Animator 		_anime;
		private float 			_oneTime;
		
		[SerializeField]
		private int				allFrameNum;
		private int				_nowFrame;				// sceneを変えた際のため
		
		public void SetFrame(int val){
			// Arguments are state 0, layer 0 and normalized time: with 10 frames, frame 3 starts
			// at 0.3.
			_anime.Play(0, 0, _oneTime * val);
			_nowFrame = val;
		}
		
		public void SetFrameNum(int frameNum){
			allFrameNum = frameNum;
			SetOneTime();		
		}
		
		private void SetOneTime(){
			_oneTime = 1 / (float)allFrameNum;
		}
		
		// Use this for initialization
		private void Awake () {
			_anime = GetComponent<Animator>();
			
			SetOneTime();
		}
		// Use this for initialization
		private void Start () {
		}
		
		// Update is called once per frame
		private void Update () {
		}

		/// <summary>
		/// Reapplies the last frame set, so it shows again whenever the object is enabled.
		/// </summary>
		private void OnEnable(){
			SetFrame(_nowFrame);
		}
	}
}
