/*
 * Shows a string as a row of frame-driven objects managed by the Alignment2D base. SetText sets
 * objNum to the character count and rebuilds the objects. It then sets each object's frame to its
 * character code out of charSize cells. It runs from Start and again on each OnEnable.
 */
using UnityEngine;

namespace Library
{
	//文字列をアスキーコード列のフレームへ変換する
	public class Text2DAscii : Alignment2D
	{
		//文字列
		[SerializeField]
		private string text = string.Empty;
		//アスキーコード最大サイズ
		[SerializeField]
		private int charSize = 256;
		
		//テキストの設定
		public void SetText( string val ) {
			// Null or empty input leaves the current objects and text as they are.
			if(string.IsNullOrEmpty(val) == true) {
				return ;
			}


			char[] chArray = val.ToCharArray();
			int num = chArray.Length;
			objNum = num;

			CreateObjects();


			//文字コードをフレームあわせ
			for( int i=0; i < num; i++ ) {
				//コード取得
				int code = chArray[i];

				var frame = objList[i].GetComponent<AnimatorFrameControler>();
				frame.SetFrameNum( charSize );
				frame.SetFrame( code );

			}
			
			text = val;

		}

		protected override void Start ()
		{
			base.Start ();
			SetText( text );
		}

		void OnEnable() {
			SetText( text );
		}
	}
}
