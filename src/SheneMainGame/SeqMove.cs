using UnityEngine;
using Library;
using Common.Enums;

namespace SheneMainGame
{
	/// <summary>
	/// 主人公の番。1マス進み終わったら、ゴールならクリア、それ以外は敵の番へ
	/// </summary>
	public class SeqMove : SequenceBase {

		Manager _man;
		Player _player;

		public override void Init ()
		{
			base.Init ();
			_man = Manager.GetManager();
			_player = _man.actorMan.GetPlayer();

			_player.Step();
		}

		public override void Update ()
		{
			base.Update ();

			if(_player.state == Actor.State.move)
				return;

			// A dontWalk player also goes on to the enemies' turn, and SeqCheckDie ends the game.
			var mapChip = _man.mapMan.GetMapChip(_player.transform.Get2D());
			if(mapChip.mapType == MapTypes.goal) {

				_man.MainGameSeqMove(Manager.MainGameSeq.clear);
				return;
			}

			_man.MainGameSeqMove(Manager.MainGameSeq.enemyTerm);
		}
	}
}
