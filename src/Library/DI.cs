/*
 * A timer component: TimeStart records a label, by default the calling class and method, and the
 * current real time, and TimeEnd logs the seconds elapsed since then.
 */
#define MODE_DEBUG
using UnityEngine;
using System.Diagnostics;

using Library;

namespace Library {
	public class DI : MonoBehaviour {
		private float	_checkTime;
		private string	_timeName;
		
		public void TimeStart(string val = null){
			if(string.IsNullOrEmpty(val)){
				// メソッド名を取得するためのメソッド
				var stackFrame = new StackFrame(1);
				// メソッド名
				string methodName = stackFrame.GetMethod().Name;
				// クラス名
				string className = stackFrame.GetMethod().ReflectedType.FullName;
				val = "call:" + className + "." + methodName;
			}

			_timeName = val;
			// Only one timing is held, so a second TimeStart replaces the first.
			_checkTime = Time.realtimeSinceStartup;
		}
		
		public void TimeEnd(){
			float	workTime = Time.realtimeSinceStartup - _checkTime;
			D.Log("[" + _timeName + "]" + workTime + " sec");
		}

		private string alertDummy(){
			return _timeName;
		}
	}
}
