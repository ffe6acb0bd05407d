/*
 * Shows an integer with the digit sprites built by Alignment2D, filling slots from the rightmost,
 * one digit per slot, by setting each slot's AnimatorFrameControler to the frame from
 * Utility.GetDigit. Unless viewZero is set, slots past the number's length stay hidden.
 */
#define MODE_DEBUG
using UnityEngine;

using Library;

namespace Library {
	public class DigitManager : Alignment2D {
		public bool viewZero;

		public int value {get; private set;}
		
		public void SetValue(int val){
			// value starts at 0, so a first SetValue(0) changes nothing on screen.
			if(value == val){		return;		}
			value = val;
			string	valStr = val.ToString();
			int		width = valStr.Length;
			
			ViewReset();
			for(int i=0; i<objList.Count; ++i){
				SpriteRenderer				ren = objList[objList.Count - (i + 1)];
				AnimatorFrameControler      anime = ren.GetComponent<AnimatorFrameControler>();
				int		digit = 0;
				
				if(!viewZero && width <= i){		break;	}
				digit = Utility.GetDigit(val, i);
				ren.renderer.enabled = true;
				anime.SetFrame(digit);
			}
		}

		private void ViewReset(){
			// The last slot, the rightmost, stays shown, so at least one digit is always visible.
			for(int i=0; i<objList.Count - 1; ++i){			// 映さない数字分を非表示
				objList[i].renderer.enabled = false;
			}
		}
		
		protected override void Awake(){
			base.Awake();
		}
		
		protected override void Start(){
			base.Start();
			
			if(!viewZero){
				ViewReset();
			}
		}
		
		protected override void Update(){
			base.Update();
		}
	}
}
