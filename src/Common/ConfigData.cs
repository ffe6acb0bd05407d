/*
 * Holds the sound setting, which the constructor and Reset both set to enabled.
 */
#define MODE_DEBUG
using Common.Enums;

namespace Common {
	public class ConfigData {
		public bool isSoundEnable {get; set;}

		public ConfigData(){
			Reset();
		}

		public void SetSoundEnable(bool val){
			isSoundEnable = val;
		}

		public void Reset(){
			isSoundEnable = true;
		}
	}
}
