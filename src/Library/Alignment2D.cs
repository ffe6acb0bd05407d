#define MODE_DEBUG
using UnityEngine;
using System.Collections.Generic;

using Library;

// 横並びを中央、左、右によせる
namespace Library {
	/// <summary>
	/// Clones targetObj objNum times and lays the copies out in a row, left-aligned, right-aligned
	/// or centred on this transform.
	/// </summary>
	public class Alignment2D : MonoBehaviour {
		public enum Align {
			Left,
			Center,
			Right
		}
		
		public SpriteRenderer		targetObj;			// 参照
		public float 				offsetX;			// エッジ間の隙間		
		public int					objNum;				// オブジェクトの総数
		public Align				align;				// アラインメントタイプ
		public List<SpriteRenderer>	objList {get; private set;}	// 生成物リスト

		/// <summary>
		/// Index 0 is skipped, so the first object keeps its current state.
		/// </summary>
		protected void SetRendere(bool val){
			for(int i=1; i<objList.Count; ++i){			// 映さない数字分を非表示
				objList[i].renderer.enabled = val;
			}
		}
		
		// ポジションセット
		protected void SetPosition(){
			float		startPosX = GetStartPosX();

			for(int i=0; i<objList.Count; ++i){
				SpriteRenderer obj = objList[i];
				Vector3 pos = transform.position;
				// Centres are offsetX plus the object's width apart. Example: width 1 and offset
				// 0.2 give centres 1.2 apart.
				pos.x = startPosX + (offsetX + obj.GetWidth()) * i;
				obj.transform.position = pos;
				// Setting the parent after the position keeps the world position just set.
				obj.transform.parent = transform;
			}
		}

		// 生成
		protected void CreateObjects(){
			// Destroy takes effect at the end of the frame, so old children still exist during
			// this call.
			transform.DeleteChildren();
			objList = new List<SpriteRenderer>();
			for(int i=0; i<objNum; ++i){
				var obj = (SpriteRenderer)Instantiate(targetObj);
				objList.Add(obj);
			}
			SetPosition();
		}
		
		private float GetStartPosX(){
			float vObjPosX = transform.position.x;		// 横振り主の位置
			float startPosX = vObjPosX;					// 表記開始位置.サイズ算出で使用
			float vObjWidth = targetObj.GetWidth(); 	// サイズ取得
			// Every slot is sized from targetObj, with a gap between slots. Example: 3 objects of
			// width 1 with offset 0.2 span 3.4.
			float allWidth = vObjWidth * objNum 		// 全体の横幅
						 + offsetX * (objNum - 1);
			
			switch(align){
			case Align.Left:
				break;
			case Align.Right:
				startPosX -= allWidth;
				break;
			case Align.Center:
				startPosX -= allWidth / 2;
				break;
			default:
				break;
			}
			// Shifts from the left edge to the first centre. Centre example: x 0 and span 3.4 give
			// -1.7 + 0.5 = -1.2.
			startPosX += vObjWidth / 2;
			
			return startPosX;
		}

		/// <summary>
		/// Objects are built in Awake, so subclasses can use objList from their own Awake onward.
		/// </summary>
		protected virtual void Awake(){
			CreateObjects();
		}
		
		protected virtual void Start(){}

		protected virtual void Update(){}
	}
}
