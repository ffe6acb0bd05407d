/*
 * Open first closes every window and then activates the one indexed by the WindowType value; Awake
 * closes them all at start.
 */
using UnityEngine;

namespace SheneMainGame
{
	/// <summary>
	/// ゲームオーバー、ポーズ、クリアのウィンドウ。一度に1つだけ開き、最初は全部閉じている
	/// </summary>
	public class InfoBoardManager : MonoBehaviour {

		public enum WindowType {

			gameOver,
			pause,
			clear,
		}

		/// <summary>
		/// WindowType の順に1つずつ
		/// </summary>
		[SerializeField]
		GameObject[] _windows;

		public void Open(WindowType type) {

			Close();
			_windows[(int)type].SetActive(true);
		}

		public void Close() {

			foreach(var window in _windows) {

				window.SetActive(false);
			}
		}

		void Awake() {

			Close();
		}
	}
}
