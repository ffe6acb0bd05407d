/*
 * Extension helpers: substring cuts from the left, right, middle and counted from the end, sizes
 * read from sprite bounds, and setters that copy a Transform's position, scale, Euler angles or
 * rotation, change one part and assign it back. It also has checks for leaving the camera view,
 * exact 2D position match and 2D box proximity.
 */
#define MODE_DEBUG
using System;
using UnityEngine;
using Library;

namespace Library {
	public static class Extentions {
		public static string Left(this string str, int len){
			string result = string.Empty;
			// Substring throws ArgumentOutOfRangeException when len exceeds the string length;
			// there is no clamping.
			result = str.Substring(0, len);
			return result;
		}
		
		public static string Right(this string str, int len){
			string result = string.Empty;
			int		digit = str.Length;
			// Takes the last len characters: "abcde".Right(2) starts at index 3 and gives "de".
			result = str.Substring(digit - len);
			return result;
		}
		
		public static string Mid(this string str, int pos, int len){
			string result = string.Empty;
			result = str.Substring(pos, len);
			return result;
		}
		
		// 後ろから数えて取り出す
		public static string Back(this string str, int pos, int len){
			string result = string.Empty;
			int		digit = str.Length;
			// Skips pos characters from the end, then takes len: "abcdef".Back(1, 2) starts at 6 -
			// 3 = 3 and gives "de".
			result = str.Substring(digit - (pos + len), len);
			return result;
		}

		// スプライトレンダラーの取得
		public static SpriteRenderer GetSpriteRenderer(this MonoBehaviour me){
			return me.GetComponent<SpriteRenderer>();
			}
		
		// 幅
		public static float GetWidth(this SpriteRenderer me){
			// bounds is the world-space box, so the width includes the object's scale and
			// rotation.
			float		width = me.bounds.size.x;
			return width;
		}
		
		// 高さ
		public static float GetHeight(this SpriteRenderer me){
			float		height = me.bounds.size.y;
			return height;
		}

		// 子オブジェクトをすべて削除
		public static void DeleteChildren(this Transform me){
			// Destroy takes effect at the end of the frame, so the children still exist and are
			// still counted right after this returns.
			foreach (Transform n in me){
	            UnityEngine.Object.Destroy(n.gameObject);
			}
		}
		
		// 画面を飛び出しているか
		public static bool IsFrameOut(this Transform me, Camera camera, float buffer){
			// Viewport space: with buffer 0.1 a point is out below -0.1 or above 1.1 on either
			// axis; depth is ignored.
			float		far = 1 + buffer;
			Vector3		point = camera.WorldToViewportPoint(me.position);
			if(point.x < -buffer || point.x > far ||
			   point.y < -buffer || point.y > far){
				return true;
				}
			return false;
			}
		// 指定座標と位置[x, y]を比較する
		public static bool Equal2D(this Transform me, Vector2 pos){
			// Exact float equality on x and y with z ignored, so any tiny drift makes this false.
			if(me.transform.position.x == pos.x){
				if(me.transform.position.y == pos.y){
					return true;
					}
				}
			return false;
			}
		
		// position.x と position.y をセットで返す
		public static Vector2 Get2D(this Transform me){
			Vector2		pos = new Vector2(me.position.x,
			                              me.position.y);
			return pos;
			}
		public static bool IsCollision2D(this Transform me,
		                                 Vector2 targetPos,
		                                 Vector2 buffer){
			Vector2		pos = Get2D(me);
			// Per-axis box test with edges included: buffer (1, 1) accepts targets up to 1 unit
			// away on each axis.
			if(Mathf.Abs(pos.x - targetPos.x) <= buffer.x &&
			   Mathf.Abs(pos.y - targetPos.y) <= buffer.y){
				return true;
				}
			return false;
			}
		// 与えられた値を場所に足す
		public static void AddPosX(this Transform me, float val){
			// position returns a struct copy, so every setter here edits the copy and then assigns
			// it back for the change to apply.
			Vector3		p = me.transform.position;
			
			p.x += val;
			me.transform.position = p;
			return;
			}
		
		public static void AddPosY(this Transform me, float val){
			Vector3		p = me.transform.position;
			
			p.y += val;
			me.transform.position = p;
			return;
			}
		
		public static void AddPosZ(this Transform me, float val){
			Vector3		p = me.transform.position;
			
			p.z += val;
			me.transform.position = p;
		}
		
		// 与えられた値を設定
		public static void SetPosX(this Transform me, float val){
			Vector3		p = me.transform.position;
			
			p.x = val;
			me.transform.position = p;
			return;
			}
		
		public static void SetPosY(this Transform me, float val){
			Vector3		p = me.transform.position;
			
			p.y = val;
			me.transform.position = p;
			return;
			}
		
		public static void SetPosZ(this Transform me, float val){
			Vector3		p = me.transform.position;
			
			p.z = val;
			me.transform.position = p;
			return;
			}
		
		public static void Set2D(this Transform me, float x, float y){
			Vector3		p = me.transform.position;
			
			p.x = x;
			p.y = y;
			me.transform.position = p;
			}
		
		public static void Set2D(this Transform me, Vector2 pos){
			me.Set2D(pos.x, pos.y);
			}
		
		//　Scale
		public static void SetScaleX(this Transform me, float val){
			// localScale is relative to the parent, unlike the world position the position setters
			// change.
			Vector3		s = me.transform.localScale;
			
			s.x = val;
			me.transform.localScale = s;
			return;
			}
		
		public static void SetScaleY(this Transform me, float val){
			Vector3		s = me.transform.localScale;
			
			s.y = val;
			me.transform.localScale = s;
			return;
			}
		
		public static void SetScaleZ(this Transform me, float val){
			Vector3		s = me.transform.localScale;
			
			s.z = val;
			me.transform.localScale = s;
			return;
			}
		
		// Multi Scale
		public static void MultiScaleX(this Transform me, float val){
			Vector3		s = me.transform.localScale;
			
			s.x *= val;
			me.transform.localScale = s;
			return;
			}
		
		public static void MultiScaleY(this Transform me, float val){
			Vector3		s = me.transform.localScale;
			
			s.y *= val;
			me.transform.localScale = s;
			return;
			}
		
		public static void MultiScaleZ(this Transform me, float val){
			Vector3		s = me.transform.localScale;
			
			s.z *= val;
			me.transform.localScale = s;
			return;
			}
		
		/// <summary>
		/// Sets x and y to the same value and keeps z.
		/// </summary>
		public static void Set2DSize(this Transform me, float val){
			Vector3 		s = me.transform.localScale;
			
			s.x = val;
			s.y = val;
			
			me.transform.localScale = s;
			}
		
		public static void SetEulerX(this Transform me, float val){
			// Angles are in degrees and are read back from the stored rotation, so the other two
			// axes may come back as different but equivalent values.
			Vector3		eu = me.transform.localEulerAngles;
			
			eu.x = val;
			me.transform.localEulerAngles = eu;
			return;
			}
		
		public static void SetEulerY(this Transform me, float val){
			Vector3		eu = me.transform.localEulerAngles;
			
			eu.y = val;
			me.transform.localEulerAngles = eu;
			return;
			}
		
		public static void SetEulerZ(this Transform me, float val){
			Vector3		eu = me.transform.localEulerAngles;
			
			eu.z = val;
			me.transform.localEulerAngles = eu;
			return;
			}
		
		// 回転量設定
		public static void SetRotX(this Transform me, float val){
			Quaternion		q = me.transform.localRotation;
			
			// This is a raw quaternion component, not an angle in degrees; the other three
			// components keep their values.
			q.x = val;
			me.transform.localRotation = q;
			return;
			}
		
		public static void SetRotY(this Transform me, float val){
			Quaternion		q = me.transform.localRotation;
			
			q.y = val;
			me.transform.localRotation = q;
			return;
			}
		
		public static void SetRotZ(this Transform me, float val){
			Quaternion		q = me.transform.localRotation;
			
			q.z = val;
			me.transform.localRotation = q;
			return;
			}
	}
}
