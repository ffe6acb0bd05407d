using UnityEngine;
using Common.Enums;

namespace SheneMainGame
{
	/// <summary>
	/// 敵(スライム、魔法使い)。敵の番に向いている方向へ弾を撃ち、弾が消えるまで fire
	/// </summary>
	public class Enemy : Actor {

		[SerializeField]
		Shot _shotObj;

		public void Fire() {

			// Resume rebuilds SeqEnemyTerm while a paused shot is still flying; it is not fired again.
			if(state == State.fire)
				return;

			state = State.fire;
			var shot = ((GameObject)Instantiate(_shotObj.gameObject)).GetComponent<Shot>();
			shot.transform.position = new Vector3(transform.position.x, transform.position.y, (float)LayerZ.effect);
			shot.Shoot(this);
		}

		public void EndShot() {

			state = State.wait;
		}
	}
}
