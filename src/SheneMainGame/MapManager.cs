/*
 * Builds the tile grid for the current stage from a CSV asset and answers questions about it.
 * CreateMap parses the stage's TextAsset into a grid of terrain numbers and makes one MapChip per
 * cell at a world position derived from the grid cell. Lookups find a tile by matching 2D
 * positions. The static checks decide which terrain can take an item and which can be walked on,
 * and GetDungeonExit pairs dungeon items.
 */
using System.Collections.Generic;
using UnityEngine;
using Library;
using Common.Enums;

namespace SheneMainGame
{
	public class MapManager : MonoBehaviour 
	{
		[SerializeField]
		private TextAsset[] _stageData;
		[SerializeField]
		private GameObject _objAnime;

		/// <summary>
		/// Zero here, so grid row y maps straight to world y = -y.
		/// </summary>
		private static float margin_y = 0;

		List<MapChip> _mapChipList;
		Manager _man;
		public ItemManager itemMan {get; private set;}
		public ActorManager actorMan {get; private set;}

		/// <summary>
		/// 引数のマップの種類にアイテムを設定できるかどうか
		/// </summary>
		/// <returns><c>true</c> 設定可能, <c>false</c> otherwise.</returns>
		public static bool IsSettingItem(MapTypes mapType) {

			// The placeable types (gravel, grass, forest) are all also walkable in
			// IsMovingMapType.
			bool ret = false;

			switch(mapType) {

			case MapTypes.gravel :
			case MapTypes.grass :
			case MapTypes.forest :
				ret = true;
				break;
			}

			return ret;
		}

		public void CreateMap() {

			_mapChipList = new List<MapChip>();
			int stageNo = _man.GetStageNo();
			// The stage number picks the asset, so _stageData must hold one per stage in the same
			// order as the item table.
			var stageDataArray = CSVReader.SplitCsvGrid(_stageData[stageNo].text);

			for(int x = 0 ; x < stageDataArray.GetLength(0) ; x++) {

				for(int y = 0 ; y < stageDataArray.GetLength(1) ; y++) {
					
					// Each cell must be an integer, since int.Parse throws on anything else, and
					// it is cast straight to MapTypes.
					int chipNo = int.Parse(stageDataArray[x,y]);

					var obj = (GameObject)Instantiate(_objAnime);
					// Cell (3, 2) becomes world (3, -2): columns go right and rows go down.
					var pos = MapManager.GetWorldPosFromMapGrid(x,y);
					var v3 = new Vector3(pos.x, pos.y ,0f);
					obj.transform.position = v3;
					obj.transform.parent = transform;

					var mapChip = obj.GetComponent<MapChip>();
					mapChip.SetMapManager(this);
					mapChip.SetMapType((MapTypes)chipNo);

					_mapChipList.Add(mapChip);
				}
			}
		}

		/// <summary>
		/// 引数で指定した場所が移動できるかどうか
		/// </summary>
		/// <returns><c>true</c>, if moving was ised, <c>false</c> otherwise.</returns>
		/// <param name="pos">Position.</param>
		public bool IsMoving( Vector2 pos) {

			bool ret = false;

			// A position off the grid has no tile, so it counts as not walkable.
			MapChip map = GetMapChip(pos);
			if(map == null) {
				return false;
			}
			
			if(IsMovingMapType(map.mapType)) {
				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// マップグリットからマップの世界座標に変換
		/// </summary>
		/// <returns>The world position from map grid.</returns>
		/// <param name="val">Value.</param>
		public static Vector2 GetWorldPosFromMapGrid(Vector2 val) {

			var ret = GetWorldPosFromMapGrid(val.x, val.y);
			return ret;
		}

		/// <summary>
		/// マップグリットからマップの世界座標に変換
		/// </summary>
		/// <returns>The world position from map grid.</returns>
		public static Vector2 GetWorldPosFromMapGrid(float x, float y) {
			
			var ret = new Vector2(x, -y - margin_y);
			return ret;
		}

		/// <summary>
		/// 引数の位置からMapChip取得
		/// </summary>
		/// <returns>The map chip.</returns>
		public MapChip GetMapChip(Vector2 pos) {

			MapChip mapChip = null;
			// Linear search by exact 2D position; returns null when no tile matches.
			foreach(var map in _mapChipList) {

				if(map.transform.Equal2D(pos)) {
					mapChip = map;
					break;
				}
			}

			return mapChip;
		}

		public MapChip GetDungeonExit(MapChip entry) {

			// If no other tile holds a dungeon item, the entry tile itself is returned.
			var ret = entry;
			foreach(var map in _mapChipList) {

				var item = map.overItem;
				if(item == null) {
					continue;
				}

				if(map.overItem.itemType != ItemTypes.dungeon)
					continue;

				if(map == entry)
					continue;

				// Takes the first other dungeon found in list order, so with three or more
				// dungeons the later ones are never chosen.
				ret = map;
				break;
			}

			return ret;
		}

		bool IsMovingMapType(MapTypes mapType) {

			bool ret = false;

			switch(mapType) {

			case MapTypes.gravel :
			case MapTypes.grass :
			case MapTypes.forest :
			case MapTypes.middleMounten:
			case MapTypes.goal :
			case MapTypes.bridge_v :
			case MapTypes.bridge_h :
				ret = true;
				break;
			}

			return ret;
		}


		// Use this for initialization
		void Start ()
		{
			_man = Manager.GetManager();
			itemMan = GetComponent<ItemManager>();
			actorMan = GetComponent<ActorManager>();
		}

		// Update is called once per frame
		void Update ()
		{
		
		}
	}
}
