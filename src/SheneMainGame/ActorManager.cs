/*
 * Reads the current stage's actor grid and clones the player or enemy prefab for each non-zero
 * cell, placing it on that cell at the actor layer under this object. It keeps the player and the
 * enemy list for the sequences and for ExistActor's cell checks. CreateActors needs Start to have
 * fetched the Manager first.
 */
using System.Collections.Generic;
using UnityEngine;
using Library;
using Common.Enums;

namespace SheneMainGame
{
	/// <summary>
	/// ステージのアクター(主人公と敵)を作って持つ
	/// </summary>
	public class ActorManager : MonoBehaviour {

		[SerializeField]
		TextAsset[] _actorData;
		[SerializeField]
		Player _playerObj;
		[SerializeField]
		Enemy _enemyObj;

		Manager _man;
		Player _player;
		List<Enemy> _enemys;

		/// <summary>
		/// ステージのアクター表(マップと同じ形の CSV)から作る。0 は空き、それ以外は十の位が
		/// ActorTypes、一の位が Direction(16 = 右向きの主人公、64 = 左向きの赤い魔法使い)
		/// </summary>
		public void CreateActors() {

			_enemys = new List<Enemy>();
			int stageNo = _man.GetStageNo();
			var stageDataArray = CSVReader.SplitCsvGrid(_actorData[stageNo].text);

			for(int x = 0 ; x < stageDataArray.GetLength(0) ; x++) {

				for(int y = 0 ; y < stageDataArray.GetLength(1) ; y++) {

					int actorNo = int.Parse(stageDataArray[x,y]);
					if(actorNo == 0)
						continue;

					var actorType = (ActorTypes)(actorNo / 10);
					// Only the Player type takes the player prefab; every other type number is
					// cloned from the enemy prefab.
					Actor prefab = (actorType == ActorTypes.Player) ? (Actor)_playerObj : _enemyObj;

					var actor = ((GameObject)Instantiate(prefab.gameObject)).GetComponent<Actor>();
					var pos = MapManager.GetWorldPosFromMapGrid(x,y);
					actor.transform.position = new Vector3(pos.x, pos.y, (float)LayerZ.actor);
					actor.transform.parent = transform;
					actor.SetActorType(actorType);
					actor.SetDirection((Direction)(actorNo % 10));

					// If the grid holds more than one player cell, the last one read becomes
					// _player.
					if(actor is Player) {
						_player = (Player)actor;
					}
					else {
						_enemys.Add((Enemy)actor);
					}
				}
			}
		}

		public Player GetPlayer() {

			return _player;
		}

		public List<Enemy> GetEnemys() {

			return _enemys;
		}

		/// <summary>
		/// 引数の位置にアクターがいるか
		/// </summary>
		public bool ExistActor(Vector2 pos) {

			if(_player.transform.Equal2D(pos))
				return true;

			foreach(var enemy in _enemys) {

				if(enemy.transform.Equal2D(pos))
					return true;
			}

			return false;
		}

		// Use this for initialization
		void Start ()
		{
			_man = Manager.GetManager();
		}
	}
}
