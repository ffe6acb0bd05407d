/*
 * A button that, when pressed, asks the manager found by name at Start to move to the scene chosen
 * in the inspector, unless that choice is None. Base button handling runs before the move in each
 * lifecycle and mouse step.
 */
#define MODE_DEBUG
using UnityEngine;
using Common.Enums;

namespace Common {
	public class MyButton : Library.ButtonManager {		
		private MyManager		_myMan;
		
		[SerializeField]
		private Shenes			_moveShene;
		
		protected override void Awake(){
			base.Awake();
		}
		
		protected override void Start(){
			base.Start();
			
			_myMan = MyManager.GetManagerObj().GetComponent<MyManager>();
		}
		
		protected override void Update(){		
			base.Update();
		}
		
		protected override void OnMouseUp(){	
			base.OnMouseUp();
		}
		
		protected override void OnMouseDown(){	
			base.OnMouseDown();		
			
			if(_moveShene != Shenes.None){
				_myMan.Move(_moveShene);
			}
		}
	}
}
