/*
 * Shows one cell of a sprite-sheet texture by setting the material's texture scale and offset. It
 * can also step through a timed schedule of cells. Awake clones the shared material so this
 * object's cell does not change others using it, starts at the first schedule entry, and applies
 * it. Without a schedule, Update re-applies frame every tick, so other code may set frame
 * directly. With a schedule, Update moves to the next entry once its sec has passed and wraps at
 * the end.
 */
using UnityEngine;

namespace Library
{
	/// <summary>
	/// Runs in the editor as well, so Awake and Update also run outside play mode.
	/// </summary>
	[ExecuteInEditMode]
	public class FrameController : MonoBehaviour {

		[System.Serializable]
		public class Size
		{
			public int Col = 1;
			public int Row = 1;

		}

		[System.Serializable]
		public class AnimeSchedule
		{
			public int  frameNo;
			public float sec;
		};

		public int frame = 0;
		public Size animeMatrix;
		public float defaultSec;
		public AnimeSchedule[] animeSchedule;
		public bool isFlipX = false;

		/// <summary>
		/// Index of the schedule entry now shown; preTime is the Time.time when it started.
		/// </summary>
		int animeNo = 0;
		float preTime = 0.0f;
		
		public void SetAllSec( float sec ) {
			foreach( AnimeSchedule temp in animeSchedule ) {
				temp.sec = sec;
			}
		}

		void SetFrame() {
			//0フレーム目でのスケールから算出
			float xScale = 1.0f / animeMatrix.Col;

			//0フレーム目でのスケールから算出
			float yScale = 1.0f / animeMatrix.Row;

			//オフセットの算出
			float xOffset = xScale * (frame % (animeMatrix.Col));
			// Flipping uses a negative X scale, so the offset moves to the cell's right edge. With
			// 4 columns and frame 5, the offset is 0.25*2 = 0.5 and the scale is -0.25.
			if( isFlipX == true) {
				xOffset = xScale * (frame % animeMatrix.Col + 1);
				xScale *= -1;
			}
			// UV rows count from the bottom, so sheet row 0 is the top. With 4 columns, 2 rows and
			// frame 5, the row is 5/4 = 1 and yOffset = 0.5*(2-1-1) = 0.
			float yOffset = yScale * (animeMatrix.Row - 1 - Mathf.Floor(frame / animeMatrix.Col));

			//テクスチャに適応
			renderer.sharedMaterial.mainTextureScale = new Vector2(xScale, yScale);
			renderer.sharedMaterial.mainTextureOffset = new Vector2(xOffset, yOffset);

		}

		// Use this for initialization
		void Awake () {
			//アニメーションのマテリアルを複製化
			Material myMat = new Material(renderer.sharedMaterial);
			renderer.sharedMaterial = myMat;
			preTime = Time.time;
			animeNo = 0;

			//アニメーションスケジュールの初期位置から始める
			if (animeSchedule.Length > 0) {
				frame = animeSchedule[0].frameNo;
			}

			//デフォルトの秒数設定がされている場合は、上書きする
			if( defaultSec > 0) {
				// A positive defaultSec overwrites every entry's sec in the serialized schedule.
				SetAllSec(defaultSec);
			}

			//0フレーム目の表示
			SetFrame();

		}
		
		// Update is called once per frame
		void Update () {

			//アニメーションスケジュールがない場合はフレームを指定して終了
			if( animeSchedule.Length <= 0) {
				SetFrame();
				return;
			}

			//アニメーション時間を算出
			float delTime = Time.time - preTime;

			//前回のアニメーション時間から指定秒数が経った後に新しいフレームへ
			if ( delTime >= animeSchedule[animeNo].sec ) {
				//ナンバーを加算
			    animeNo ++;

				//末尾ならナンバーを初期化
				if ( animeNo >= animeSchedule.Length ) {
					animeNo = 0;
				}

				//表示フレームの更新
				frame = animeSchedule[animeNo].frameNo;
				SetFrame();

				//間隔計測のための秒数記録
				preTime = Time.time;
			}
		}

		void fixedUpdate() {

		}
	}
}
