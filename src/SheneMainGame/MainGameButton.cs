using UnityEngine;
using Library;

namespace SheneMainGame
{
	/// <summary>
	/// メインゲームのボタン。押すと設定された Manager の操作を呼ぶ
	/// </summary>
	public class MainGameButton : ButtonManager {

		public enum Command {

			start,
			pause,
			resume,
			retry,
			next,
			exit,
		}

		[SerializeField]
		Command _command;

		protected override void OnMouseDown() {

			base.OnMouseDown();

			var man = Manager.GetManager();
			switch(_command) {

			case Command.start :

				// Starting is allowed only during the edit sequence, as the palette and tiles check.
				if(man.IsEditing()) {
					man.GameStart();
				}
				break;

			case Command.pause :	man.Pause();		break;
			case Command.resume :	man.Resume();		break;
			case Command.retry :	man.Retry();		break;
			case Command.next :		man.NextStage();	break;
			case Command.exit :		man.Exit();			break;
			}
		}
	}
}
