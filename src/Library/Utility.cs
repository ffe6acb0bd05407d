/*
 * Static helpers with no shared state. They cover screen and platform checks, decimal digit
 * extraction, truncation, angle and area tests, enum counting, and random ordering.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Library
{
	public static class Utility
	{
		//********** 端末ユーティリティ関連 **********

		//iPhone4の解像度はYで960
		//iPhoneはすべて0.5で640、960（端末横）の形で表示できる
		//iPhone5の解像度はYで1136 .5だとその端数の部分は640、 1036で表示
		public static bool IsIphone5() {
			// Exact equality on Screen.height, which follows the current orientation.
			if (Screen.height == AppleDevice.IPHONE5_H) {
				return true;
			}
			return false;
		}

		//********** 計算系 **********
		//文字で表された整数値から任意桁だす
		public static int GetDigit(string str, int digit) {
			//桁数から読み込む位置を出す
			int allNum = str.Length -1 -digit;

			// digit counts from the right, starting at 0. GetDigit("4096", 1) reads index 4-1-1 =
			// 2 and gives 9. A digit at or past the length gives 0. For a negative number, reading
			// the '-' makes int.Parse throw.
			if (str.Length <= digit) {
				return 0;
			}

			//該当する桁比較値を取得
			int intDigit = int.Parse(str.Substring(allNum, 1));
			return intDigit;
		}

		//貴数値から任意桁を出す
		public static int GetDigit(int no, int digit) {
			return GetDigit(no.ToString(), digit);
		}

		//貴数値から任意桁を出す
		public static int GetDigit(long no, int digit) {
			return GetDigit(no.ToString(), digit);
		}

		//浮動小数値の小数以下を切り捨てる
		public static float GetRowndDown(float val, int digit)
		{
			float ps = Mathf.Pow(10.0f, digit);
            float truncatedValue;
			// Truncates toward zero at digit decimal places. 2.678 with digit 2 gives
			// floor(267.8)/100 = 2.67, and -2.678 gives ceil(-267.8)/100 = -2.67.
			if (val > 0.0f) {//正の場合
				truncatedValue = Mathf.Floor(val * ps) / ps;
			} else {//負の場合
				truncatedValue = Mathf.Ceil(val * ps) / ps;
				
			}
			return truncatedValue;
		}

		//角度が何象限か
		public static int GetQuadrant(float angle )
		{
			// C# % keeps the dividend's sign, so 450 gives 90 and quadrant 1, while -30 gives
			// quadrant -1. Results are 0-based.
			float offset = angle % 360.0f;

			int qua = Mathf.FloorToInt(offset / 90);

			return qua;
		}

		//********** 変数制御 **********
		//汎用スワップ関数
		public static void Swap<T>( ref T a, ref T b ) {
			T buf = a;
			a = b;
			b = buf;

		}

		//列挙体の数値を取得する
		public static int GetEnumLength<T>() {
			// Counts names, so aliases that share a value each count.
			int enumLength = Enum.GetNames(typeof(T)).Length;
			return enumLength;
		}

		//ANDROIDのESCキーが押されたかどうか
		public static bool IsAndroidEscape() {

			if ( Application.platform == RuntimePlatform.Android ) {
				if (Input.GetKey(KeyCode.Escape) == true) {
					return true;
				}
			}
			return false;
		}

		//指定した範囲のランダムでダンダムな数値配列を作る
		public static int[] GetRandomIntArray(int size) {
			//指定した範囲でランダムを作る
			List<int> srcNums = new List<int>();
			for (int i=0; i< size; i++) {
				srcNums.Add(i);
			}

			//指定の領域作る
			List<int> dstNums = new List<int>();

			// Each pass takes and removes a random remaining value, yielding a permutation of
			// 0..size-1. The int overload of Random.Range excludes the max. A size of 0 or less
			// returns an empty array.
			for (int i=0; i< size; i++) {
				int index = UnityEngine.Random.Range(0, srcNums.Count);
				dstNums.Add(srcNums[ index ]);
				srcNums.RemoveAt(index);
			}

			//ログ
			for (int i=0; i < dstNums.Count; i ++) {
				D.Log ("[" + i + "] = " + dstNums[i], false);
			}

			return dstNums.ToArray();
		}

		//言語の取得
		//	Unity内では中国語を簡体、繁体に区別できないため独自で管理する必要がある
		public static SystemLanguage GetLanguage() {
			return Application.systemLanguage;
		}

		//指定位置から指定の範囲判定
		public static bool IsArea( Vector2 me, Vector2 target, Vector2 areaSize ) {
			// 上端 (me.y + areaSize.y) から下へ: the height is negative, as rows grow downward.
			Rect area = new Rect(me.x - areaSize.x, me.y + areaSize.y, areaSize.x * 2 + 1, -(areaSize.y * 2 + 1));

			// The height is negative, so area.y is the top and yMax the bottom. With me (0,0) and
			// size (2,2), x passes for -2..3 and y for -3..2.
			if (area.x <= target.x &&
				area.y >= target.y &&
				target.x <= area.xMax &&
				target.y >= area.yMax ) {
				return true;

			}

			return false;
		}

	}
}
