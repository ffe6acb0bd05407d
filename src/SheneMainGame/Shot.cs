/*
 * A shot takes its owner's direction and steps cell by cell; after each step it either finds the
 * player there, sets it to die and ends, or steps again, and ending when blocked or after a hit
 * tells its owner and destroys the shot.
 */
#define MODE_DEBUG
using UnityEngine;
using Library;
using Common.Enums;

namespace SheneMainGame
{
	/// <summary>
	/// 敵の弾。進めるマスを1マスずつ進み、主人公のマスに入ったら倒して消える
	/// </summary>
	public class Shot : Actor {

		Enemy _owner;

		public void Shoot(Enemy owner) {

			_owner = owner;
			SetActorType(ActorTypes.Fire);
			SetDirection(owner.direction);
			Step();
		}

		void Step() {

			var next = GetNextPos();
			if(!_mapMan.IsMoving(next)) {

				End();
				return;
			}

			MoveTo(next);
		}

		protected override void OnMoveComplete() {

			base.OnMoveComplete();

			var player = Manager.GetManager().actorMan.GetPlayer();
			if(player.transform.Equal2D(transform.Get2D())) {

				D.Log("HIT " + transform.Get2D(), false);
				player.state = State.die;
				End();
				return;
			}

			Step();
		}

		void End() {

			_owner.EndShot();
			Destroy(gameObject);
		}
	}
}
