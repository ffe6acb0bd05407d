/*
 * Checks the player's state after the enemy turn and, inside Init, picks the next step: another
 * move while waiting, game over on die or dontWalk.
 */
using UnityEngine;
using Library;
using Common.Enums;


namespace SheneMainGame
{
	public class SeqCheckDie : SequenceBase {

		Manager _man;
		Player _player;

		void CheckDie() {

			D.Log(_player.state);
			// Any other state sets no next sequence, so the game stays in this one.
			switch(_player.state) {

			case Actor.State.wait :

				_man.MainGameSeqMove(Manager.MainGameSeq.move);
				break;

			case Actor.State.die :
			case Actor.State.dontWalk :

				_man.Die();
				break;
			}
		}

		public override void Init ()
		{
			base.Init ();

			_man = Manager.GetManager();
			_player = _man.actorMan.GetPlayer();

			CheckDie();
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
