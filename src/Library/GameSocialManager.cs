using UnityEngine;

namespace Library
{
	public class GameSocialManager : MonoBehaviour {
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}

		/// <summary>
		/// Returns true only when authentication finished within this call. It usually completes
		/// later, and onResult gets the result then.
		/// </summary>
		public bool Login(System.Action<bool> onResult = null) {

			bool auth = false;

			// Authentication completes later in this callback, and the user details are only
			// logged there.
			Social.localUser.Authenticate((bool success) => {
				//成功
				if (success) {
					//ユーザー情報をログ
					string log = "Username: " + Social.localUser.userName + "\n" +
							"User ID: " + Social.localUser.id + "\n" +
							"IsUnderage: " + Social.localUser.underage;
					Debug.Log(log);
					auth = true;
				} else {
					Debug.Log("Authentication failed");
					Debug.Log(Social.localUser.state);
				}
				if (onResult != null) {
					onResult(success);
				}
			});

			return auth;
		}

		public void SendScore( string leaderBoadId, long score ) {
			//ログインしているか確認
			if (Social.localUser.authenticated == false) {
			    return;
			}

			//スコアの送信
			Social.ReportScore(score, leaderBoadId, (bool success) =>
				{
				   //成功
				    if (success) {
					    D.Log("Report Complate!!", false);
						D.Log ("Report:"  + leaderBoadId + ">" + score, false);
				    } else {
					    D.Log("Report Error!!", false);
						D.Log ("Report:"  + leaderBoadId + ">" + score, false);
				    }
			    });
			// ReportScore answers through the callback above, so this line logs before the result
			// arrives.
			D.Log ("----- Reporting:"  + leaderBoadId + ">" + score, false);
		}

		//ビューワーの表示
		public bool ViewLeaderBoard() {

			// Always returns true.
			Social.ShowLeaderboardUI();

			return true;
		}
	}
}
