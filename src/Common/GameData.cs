/*
 * Records which stages are cleared in one flat bool array of area count times stage count entries,
 * with each (area, stage) pair mapped to one index. Clear sets a flag and IsClear reads and logs
 * one. Log walks every pair through IsClear, so it only prints while MODE_DEBUG is defined here.
 * Reset makes a new all-false array rather than clearing the old one.
 */
#define MODE_DEBUG

using Common.Enums;
using Library;

namespace Common {
	public class GameData {
		private const int AREA_MAX = Consts.MAX_AREA_NUM;
		private const int STAGE_MAX = Consts.MAX_STAGE_NUM;

		public bool[]	clearList;        

		// 初期化
		public GameData(){
			Reset();
		}
		
		public void Clear(int area, int stage){
			D.Log("CLEAR!!! area:" + area + " stage:" + stage);
			int no = GetNo(area, stage);
			clearList[no] = true;
		}
		
		public void Reset(){
			int allStage = STAGE_MAX * AREA_MAX;
			clearList = new bool[allStage];
			for(var i=0; i<allStage; ++i){
				clearList[i] = false;
			}
		}
		
		public bool IsClear(int area, int stage){
			int no = GetNo(area, stage);
			bool val = clearList[no];
			D.Log ("clear[" + val + "]" + " area:" + area + " stage:" + stage);
			return val;
		}

		public void Log(){
			for(int area=0; area<AREA_MAX; ++area){
				for(int stage=0; stage<STAGE_MAX; ++stage){
					IsClear(area, stage);
				}
			}
		}
		
		// プライベートメソッド
		private int GetNo(int area, int stage){
			// Row-major index. With 10 stages per area, area 1 stage 4 gives 14; values past
			// either limit land in another stage's slot or throw when indexing.
			return area * STAGE_MAX + stage;
		}
	}
}
