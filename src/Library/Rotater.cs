/*
 * Swings an angle back and forth inside a 90-degree range. Each Update adds Speed in the current
 * direction and reverses when the angle leaves 0..90. GetDegree adds the quadrant offset to the
 * angle.
 */
using UnityEngine;

namespace Library
{
	public class Rotater {

		public float Angle { get; private set; }
		public float Speed = 1;
		public float AreaOffset = 0;

		float _size;
		float _vec;

		//コンストラクタ
		public Rotater(int quadrant, float startAngle = 0) {
			Speed = 1;
			AreaOffset = 0;
			_vec = 1;

			quadrant = quadrant % 4;
			SetQuadrant(quadrant);

			Angle = startAngle;

		}
		//角度の算出
		public float GetDegree() {
			return Angle + AreaOffset;
		}

		//象限の設定
		public void SetQuadrant( int qua, float? angle = null ) {
			// qua is 1-based: 1 gives offset 0 and 2 gives 90. The constructor's % 4 turns 4 into
			// 0, which gives -90.
			qua--;
			_size = 90;
			AreaOffset = qua * 90;
			
			//角度指定がある場合は指定角度にセット
			if (angle.HasValue) {
				Angle = angle.Value;
			}
		}
		
//********** Update **********
		public void Update() {
			Angle += Speed * _vec;

			if (Angle >= _size || Angle < 0) {
				_vec *= -1;
			}
		}
	}
}
