/*
 * Letterboxes or pillarboxes this object's camera so the fixed design size keeps its aspect ratio
 * in any window, and records the scale from design pixels to screen pixels. Awake swaps the fixed
 * width and height when portrait is set, computes the viewport rect and applies it; with
 * ExecuteInEditMode this also runs in the editor. IsSee tests whether an object's position lies
 * inside the viewport, widened by a buffer.
 */
#define MODE_DEBUG
using UnityEngine;

namespace Library {
	[ExecuteInEditMode]
	public class CameraUtility : MonoBehaviour {
		public bool		portrait;
		public Camera[]	fixedCamera;
		
		
		// 描画領域を保持するための値
		public		int						fixWidth = 640;
		public		int						fixHeight = 960;
		public		float					resolutionScale = -1;
		
		// 指定したオブジェクトが画面に映っているか
		public bool IsSee(GameObject obj)
		{
			return IsSee(obj,Vector2.zero);
		}
		
		// 指定したオブジェクトが画面のどれだけの範囲が映っているか
		public bool IsSee(GameObject obj, Vector2 buffer)
		{
			var point = camera.WorldToViewportPoint(obj.transform.position);
			
			// Viewport coordinates run 0 to 1; a buffer of 0.1 accepts points from -0.1 to 1.1 on
			// that axis.
			if (point.x < -buffer.x || 
				point.x > 1 + buffer.x || 
				point.y < -buffer.y || 
				point.y > 1 + buffer.y)
			{
				return false;
			}
			return true;
		}
		
		// アスペクト比を保持して、表示領域を算出する
		private Rect calc_aspect(float width, float height, out float res_scale)
		{
			// 理想のアスペクト比を求める
			float target_aspect = width / height;		// ターゲットサイズをアスペクト比に変換
			float window_aspect = (float) Screen.width
				/ (float) Screen.height;				// ウィンドウサイズをアスペクト比に変換
			// Below 1 the window is relatively taller than the target. Example: 640x960 (0.667) on
			// a 750x1334 window (0.562) gives 0.843, so the view is 0.843 high and starts at
			// 0.078.
			float scale_height = window_aspect
				/ target_aspect;						// 黒領域の高さを割り出すために、ウィンドウ/ターゲットの比率を計算
			
			// 初期表示領域は(0.0f, 0.0f)-(1.0f, 1.0f)で全表示になるようにしている
			Rect rect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
			
			// scale_heightが1未満の時は上下黒レターボックスになる
			if(1.0f > scale_height ){
				// 上下に黒領域を追加する
				rect.x = 0.0f;
				rect.width = 1.0f;
				rect.y = (1.0f - scale_height) / 2.0f;
				rect.height = scale_height;
				
				// 描画時のスケールを求める
				res_scale = Screen.width / width;
			}else{
				float scale_width = 1.0f / scale_height;
				rect.x = (1.0f - scale_width) / 2.0f;
				rect.width = scale_width;
				rect.y = 0.0f;
				rect.height = 1.0f;
				
				// 描画時のスケールを求める
				res_scale = Screen.height / height;
			}
			
			D.Log("target_aspect:" + target_aspect);
			D.Log("window_aspect:" + window_aspect);
			
			D.Log("res_scale:" + res_scale);
			D.Log("rect.x:" + rect.x);
			D.Log("rect.y:" + rect.y );
			D.Log("rect.width:" + rect.width );
			D.Log("rect.height:" + rect.height );
			
			return rect;
		}
		
		private void Awake(){
			int		fixW = (portrait)
						? fixHeight
						: fixWidth;
			
			int		fixH = (portrait)
						? fixWidth
						: fixHeight;
			// アスペクト比を保持して、表示領域を算出する
			Camera vCamera = camera;
			Rect rec = calc_aspect(fixW, fixH, out resolutionScale);
			vCamera.rect = rec;
		}
	}
}
