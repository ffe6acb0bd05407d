/*
 * Debug helpers whose calls compile in only in files that define MODE_DEBUG, through the
 * Conditional attribute. Log can first print the calling class and method, and Assert does
 * nothing.
 */
using System.Diagnostics;
using UnityEngine;

namespace Library {
	// Debug
	public static class D {
		[Conditional("MODE_DEBUG")]
		public static void Log(object message, bool addCaller = false){
			if(addCaller){
				// メソッド名を取得するためのメソッド
				var stackFrame = new StackFrame(1);
				// メソッド名
				string methodName = stackFrame.GetMethod().Name;
				// クラス名
				string className = stackFrame.GetMethod().ReflectedType.FullName;
				string output = "call:" + className + "." + methodName;
				UnityEngine.Debug.Log(output);
			}
			
			UnityEngine.Debug.Log (message);
		}

		[Conditional("MODE_DEBUG")]
		public static void Assert(bool val){}
	}
}
