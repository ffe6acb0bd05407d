/*
 * A map actor shows the animation frame of its ActorTypes value and walks one cell at a time:
 * GetNextPos picks the neighbour in its direction, MoveTo sets move and tweens there in 0.2 s, and
 * OnMoveComplete, which Player and Shot override, puts it back to wait. Sequences read state to
 * know when a step has ended.
 */
using UnityEngine;
using Library;
using Common.Enums;

namespace SheneMainGame
{
	/// <summary>
	/// マップ上のキャラクター。1マスずつ iTween で移動し、着いたら wait に戻る
	/// </summary>
	public class Actor : MonoBehaviour {

		public enum State {

			wait,
			move,
			fire,
			die,
			dontWalk,
		}

		/// <summary>
		/// 1マスの移動にかかる秒数
		/// </summary>
		const float MOVE_SEC = 0.2f;

		AnimatorFrameControler _anime;
		protected MapManager _mapMan;

		public State state {get; set;}
		public Direction direction {get; private set;}
		public ActorTypes actorType {get; private set;}

		public void SetActorType(ActorTypes val) {

			actorType = val;
			// One animation frame per ActorTypes value, as Item and MapChip do with theirs.
			_anime.SetFrame((int)actorType);
		}

		public void SetDirection(Direction val) {

			direction = val;
		}

		/// <summary>
		/// 向いている方向の隣のマス。ワールドの y は上向き、マップの行は下向き
		/// </summary>
		protected Vector2 GetNextPos() {

			var pos = transform.Get2D();
			switch(direction) {

			case Direction.Up :		pos.y += 1;		break;
			case Direction.Right :	pos.x += 1;		break;
			case Direction.Down :	pos.y -= 1;		break;
			case Direction.Left :	pos.x -= 1;		break;
			}

			return pos;
		}

		protected void MoveTo(Vector2 pos) {

			state = State.move;
			// iTween calls OnMoveComplete on this object by its name string, so renaming that
			// method silently stops the actor from ever leaving move.
			iTween.MoveTo(gameObject, iTween.Hash(
				"position", new Vector3(pos.x, pos.y, transform.position.z),
				"time", MOVE_SEC,
				"easetype", "linear",
				"oncomplete", "OnMoveComplete"));
		}

		protected virtual void OnMoveComplete() {

			state = State.wait;
		}

		void Awake() {

			_anime = GetComponent<AnimatorFrameControler>();
			// The frame count equals the number of ActorTypes values, so SetFrame((int)actorType)
			// stays in range.
			_anime.SetFrameNum(Utility.GetEnumLength<ActorTypes>());
			_mapMan = Manager.GetManager().mapMan;
		}
	}
}
