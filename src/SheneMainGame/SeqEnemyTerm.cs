/*
 * Enemy turn: on entry every enemy is told to fire, and each frame the sequence waits until no
 * enemy is still in the fire state. Then it hands over to the death check, which decides whether
 * the player moves again or the game ends.
 */
using UnityEngine;
using Library;
using Common.Enums;

namespace SheneMainGame
{
	/// <summary>
	/// 敵の番、何もしていないと進んでこない
	/// </summary>
	public class SeqEnemyTerm : SequenceBase {

		Manager _man;
		ActorManager _actorMan;


		void CreateFires() {

			var enemys = _actorMan.GetEnemys();
			foreach(var enemy in enemys) {

				enemy.Fire();
			}
		}

		/// <summary>
		/// 発射中か
		/// </summary>
		/// <returns><c>true</c> 発射中, <c>false</c> otherwise.</returns>
		bool ExistsFire() {

			var enemys = _actorMan.GetEnemys();
			foreach(var enemy in enemys) {
				
				if(enemy.state == Actor.State.fire) {
					return true;
				}
			}
			
			return false;
		}

		public override void Init ()
		{
			base.Init ();
			_man = Manager.GetManager();
			_actorMan = _man.actorMan;

			// Firing starts once on entry; Update only polls for it to end.
			CreateFires();
		}

		public override void Update ()
		{
			base.Update ();

			// With no enemies at all, this is true on the first update and the turn passes at
			// once.
			if(!ExistsFire()) {

				_man.MainGameSeqMove(Manager.MainGameSeq.checkDie);
			}
		}
		
		public override void Exit ()
		{
			base.Exit ();
		}
	}
}
