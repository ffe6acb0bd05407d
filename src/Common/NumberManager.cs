/*
 * Displays the integer Number with a row of digit objects, each drawn by its own FrameController.
 * Every frame Update passes Number to SetNumber. SetNumber hides every slot, then shows one slot
 * per digit, limited to the number of slots, and sets that slot's frame to the digit's value.
 */
using UnityEngine;
using Library;

namespace Common {
	public class NumberManager : MonoBehaviour {

		public int	Number =0;
		public GameObject[] Numbers;

		
		void SetNumber( int num) {

			//表示桁数
			int	digit = num.ToString().Length;

			string str = num.ToString( new string( '0', digit));

			//表示する桁数と用意されている桁数を比較し、少ないな方
			int setDigitNum = digit;
			// Extra digits beyond the prepared slots are not drawn.
			if (Numbers.Length < digit) {
				setDigitNum = Numbers.Length;
			}

			//非表示にする
			for( int i=0; i<Numbers.Length; i++) {
				Numbers[i].renderer.enabled = false;
			}

			//数字の設定
			for (int i=0; i < setDigitNum; i++) {
				//表示する
				Numbers[i].renderer.enabled = true;
				
				//Numberオブジェクトのフレームコントローラー取得
				FrameController frame = Numbers[i].GetComponent<FrameController>();

				//フレーム算出
				int setNum = 0;

				if ( i < digit ) {
					setNum = int.Parse(str.Back(i, 1));
				}

				frame.frame = setNum;
			}

			//1桁の場合は十の位を表示
			if( num < 10 ) {

				// Needs at least two slots. A single digit such as 7 also lights Numbers[1] at
				// frame 0, giving a leading zero.
				GameObject	ten = Numbers[1];
				ten.renderer.enabled = true;
				FrameController frame = ten.GetComponent<FrameController>();
				frame.frame = 0;
			}



		}

		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {

			// Re-applied every frame, so assigning Number is enough to update the display.
			SetNumber( Number );
		}
	}
}
