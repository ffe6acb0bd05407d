/*
 * A button that, on press, first runs the base press handling, which can start a scene move, and
 * then opens the URL set in the inspector.
 */
#define MODE_DEBUG
using UnityEngine;

namespace Common {
	public class BrowseButton : MyButton {
		[SerializeField]
		private string _url;

		protected override void Awake(){
			base.Awake();
		}
		
		protected override void Start(){
			base.Start();
		}
		
		protected override void Update(){		
			base.Update();
		}
		
		protected override void OnMouseUp(){	
			base.OnMouseUp();

		}
		protected override void OnMouseDown(){	
			base.OnMouseDown();		
			Application.OpenURL(_url);
		}
	}
}
