#define MODE_DEBUG
using UnityEngine;
using Library;
using Common.Enums;

namespace SheneMainGame
{
	/// <summary>
	/// 主人公。1ターンに向いている方向へ1マス進み、着いたマスのアイテムに従う
	/// </summary>
	public class Player : Actor {

		/// <summary>
		/// 進めないマス(マップの外も)の前では、その場で dontWalk になる
		/// </summary>
		public void Step() {

			// Resume rebuilds SeqMove while a paused step is still under way; that step goes on.
			if(state == State.move)
				return;

			var next = GetNextPos();
			if(!_mapMan.IsMoving(next)) {

				D.Log("DONT WALK " + next, false);
				state = State.dontWalk;
				return;
			}

			D.Log("PLAYER MOVE " + next, false);
			MoveTo(next);
		}

		protected override void OnMoveComplete() {

			base.OnMoveComplete();
			DoItem();
		}

		/// <summary>
		/// 着いたマスのアイテムの効果。矢印は向きを変え、ダンジョンはもう一方の出口へ移す
		/// </summary>
		void DoItem() {

			var mapChip = _mapMan.GetMapChip(transform.Get2D());
			if(mapChip.overItem == null)
				return;

			switch(mapChip.overItem.itemType) {

			case ItemTypes.allow_8 :	SetDirection(Direction.Up);		break;
			case ItemTypes.allow_6 :	SetDirection(Direction.Right);	break;
			case ItemTypes.allow_2 :	SetDirection(Direction.Down);	break;
			case ItemTypes.allow_4 :	SetDirection(Direction.Left);	break;

			case ItemTypes.dungeon :

				transform.Set2D(_mapMan.GetDungeonExit(mapChip).transform.Get2D());
				D.Log("DUNGEON EXIT " + transform.Get2D(), false);
				break;
			}
		}
	}
}
