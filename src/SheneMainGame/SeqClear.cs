/*
 * Clear sequence that, on entry, has the manager show the clear window, play the clear sounds and
 * save the cleared stage.
 */
using UnityEngine;
using Library;

namespace SheneMainGame
{
	/// <summary>
	/// クリア。演出やリザルトを表示する
	/// </summary>
	public class SeqClear : SequenceBase {

		Manager _man;

		public override void Init ()
		{
			base.Init ();
			_man = Manager.GetManager();

			_man.Clear();
		}

		public override void Update ()
		{
			base.Update ();
		}

		public override void Exit ()
		{
			base.Exit ();
		}
	}
}
