/*
 * Maps rectangles laid out for a fixed reference resolution onto the real screen, keeping the
 * aspect ratio and centering the result. Calc runs once in the constructor and takes a uniform
 * scale and a centering offset from Screen's size at that moment. GetRect then applies them, so
 * later screen size changes are not picked up.
 */
using UnityEngine;

namespace Library {
	public class GuiScaler {
		public GuiScaler(int fixWidth = 640, int fixHeight = 960, bool isPortrait = false) {
			Calc(fixWidth, fixHeight, isPortrait);
		}
		
		public Rect GetRect(float x, float y, float width, float height) {
			Rect rect = new Rect(_offset.x + x * _scale, _offset.y + y * _scale, width * _scale, height * _scale);
			return rect;
		}

		public Rect GetRect(Rect rect) {
			return GetRect(rect.x, rect.y, rect.width, rect.height);
		}

		/// <summary>
		/// Same mapping with every component halved, offset included.
		/// </summary>
		public Rect GetRectHalf(float x, float y, float width, float height) {
			Rect rect = new Rect((_offset.x + x * _scale)/2f, (_offset.y + y * _scale)/2f, width * _scale/2f, height * _scale/2f);
			return rect;
		}
		
		public Rect GetRectHalf(Rect rect) {
			return GetRectHalf(rect.x, rect.y, rect.width, rect.height);
		}
		
		void Calc(int w, int h, bool portrait) {
			float base1 = portrait ? h : w;
			float base2 = portrait ? w : h;
			float baseAspect = base1 / base2;
			float retinaAspect = (float)Screen.width / (float)Screen.height;
			// Example, reference 640x960 landscape-flagged false: baseAspect is 0.667. A 640x1136
			// screen gives 0.563, so xyAspect is 0.845 < 1, with bars above and below. Scale is
			// 640/640 = 1 and the y offset is (1-0.845)/2*1136 ≈ 88.
			float xyAspect = retinaAspect / baseAspect;
			
			Rect rect = new Rect(0, 0, 1, 1);
			if (1.0f > xyAspect) { // 縦
				rect.x = 0f;
				rect.width = 1f;
				rect.y = (1f - xyAspect) / 2f;
				rect.height = xyAspect;
				_scale = Screen.width / base1;
			} else { // 横
				// A relatively wider screen: inverting turns xyAspect into the used fraction of
				// the width, with bars left and right.
				xyAspect = 1f / xyAspect;
				rect.x = (1f - xyAspect) / 2f;
				rect.width = xyAspect;
				rect.y = 0f;
				rect.height = 1f;
				_scale = Screen.height / base2;
			}
			_offset.x = rect.x * Screen.width;
			_offset.y = rect.y * Screen.height;
		}
		
		private float _scale;
		private Vector2 _offset;
	}
}
