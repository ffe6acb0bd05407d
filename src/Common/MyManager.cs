/*
 * On Awake it fetches the shared GlobalManager and GameFeatManager instances. Afterwards it
 * answers sound queries from the global settings, moves scenes by the enum member's name, and
 * forwards the ad calls to GameFeatManager. Each ad call returns without doing anything while that
 * instance is null.
 */
#define MODE_DEBUG
using UnityEngine;
using Library;

namespace Common {
	public class MyManager : ManagerBase {
		protected GlobalManager			globalMan;

		private GameFeatManager			_gameFeat;

		public static GameObject GetManagerObj(){
			return GameObject.Find(Consts.MANAGER_NAME);
		}
		
		public virtual void Move(Enums.Shenes shene){
			// Passes the enum member's name as text to the base class's move.
			MoveSheneByStr(shene.ToString());
		}

		public bool IsSoundEnable(){
			return globalMan.IsSoundEnable();
		}

		public void GameFeat_visibleIconAd(){
			if(_gameFeat == null){		return;	}
			_gameFeat.visibleIconAd();
		}

		public void GameFeat_invisibleIconAd(){
			if(_gameFeat == null){		return;	}
			_gameFeat.invisibleIconAd();
		}

		public void GameFeat_SetQuitPopup(bool val){
			if(_gameFeat == null){		return;	}
			_gameFeat._isQuitPopup = val;
		}

		public void GameFeat_loadGF(){
			if(_gameFeat == null){		return;	}
			_gameFeat.loadGF();
		}

		
		protected override void Awake(){
			base.Awake();
			
			globalMan = GlobalManager.GetInstance();
			_gameFeat = GameFeatManager.GetInstance();
		}
		
		protected override void Start(){
			base.Start();
		}
		
		protected override void Update(){
			base.Update();
		}
	}
}
