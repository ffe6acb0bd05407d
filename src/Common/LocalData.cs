/*
 * Holds two selection ints that start at zero; ResetData changes neither.
 */
#define MODE_DEBUG
using Common.Enums;

namespace Common {
	public class LocalData {
		public int selStage;
		public int selArea;

		public LocalData(){	
			ResetData();
		}
	
		public void ResetData(){
		}
	}
}
