/*
 * Shares a screenshot along with a message. SendSns deletes the old capture, requests a new one,
 * and starts a coroutine. The coroutine waits until the file exists, then passes its path to
 * SocialConector.PostMessage. CaptureScreenshot does not write at once, so the old file must go
 * first, or the wait could end on a stale image. The image is also deleted on Start and OnDestroy.
 */
using System.IO;
using System.Runtime;
using UnityEngine;
using System.Collections;

namespace Library
{
	public class SnsManager : MonoBehaviour {
		// Use this for initialization
		void Start () {
			DeleteImage();
		}
		
		// Update is called once per frame
		void Update () {
		}

		//破棄したモード
		void OnDestroy() {
			D.Log ("SNS MANAGER - DESTROY", false);
			DeleteImage();
		}

		//********** SNSイメージ投稿 **********
		private	static string	_imageName = "sns_send_picture.png";

		private static void SetImageName( string imageName ) {
			_imageName = imageName;
		}
		
		public void SendSns( SocialConector.ServiceType type, string text, string url) {
			//前回の画像を消す（待機が古い画像で終わらないように）
			DeleteImage();
			//普通にキャプチャする
			Capture ();
			
			//キャプチャしたファイルのPATHを取得する
			string imgPath = GetCaptureImagePath ();

			D.Log("SNS SENDER -------------------", false);
			D.Log("type:" + type.ToString(), false);
			D.Log("text:" + text, false);
			D.Log("url:" + url, false);
			D.Log("path:" + imgPath, false);
			//メッセージ送信(コルーチン内でファイルの作成が一応終わっているか確認)
			StartCoroutine( Coroutine_PostMessage(type, text, url) );
		}

		public void DeleteImage() {
			//削除画像のPATHを取得する
			string imgPath = GetCaptureImagePath ();

			//ファイルが存在する場合は削除する
			if( File.Exists(imgPath) == true) {
					FileManager.DeleteFile( imgPath );
			}
		}

		//********** スクリーンショット用ユーティリティ **********
		//	スクリーンショット用PATHを取得
		private string GetCaptureImagePath() {

			//返却用のパスを取得
			return Application.persistentDataPath + "/" + _imageName;
		}

		private void Capture() {
			// Only a file name is passed; GetCaptureImagePath expects the capture under
			// persistentDataPath.
			Application.CaptureScreenshot(_imageName);
		}

		//メッセージの送信
		private IEnumerator Coroutine_PostMessage (SocialConector.ServiceType type, string text, string url) {

			//画像のパスを取得
			string imgPath = GetCaptureImagePath();
			//保存ファイルが確認できるまで待機
			while (File.Exists(imgPath) == false) {
		        // Waits as long as needed and has no timeout. If no file appears, the coroutine
		        // runs until this component is destroyed.
		        yield return 0;
			}
			//SNSへメッセージを送信する
			SocialConector.PostMessage( type, text, url, imgPath);
		}
	}
}
