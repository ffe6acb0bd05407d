/*
 * One map tile that shows its terrain type as a frame and can hold one placed item as a child.
 * MapManager gives it its type and a back-reference. While editing, a click on an empty tile
 * copies ItemManager's preview onto it if the terrain allows items, no actor stands there and
 * stock remains. A click on an occupied tile removes the item and returns it to the selector
 * count.
 */
using UnityEngine;
using Library;
using Common.Enums;

namespace SheneMainGame
{
	/// <summary>
	/// マップチップ
	/// </summary>
	public class MapChip : MonoBehaviour
	{
		AnimatorFrameControler _anime;

		public MapTypes mapType {get; private set;}

		public Item overItem {get; private set;}

		MapManager _mapMan;
		Manager _man;

		public void SetMapManager(MapManager mapMan) {
			
			_mapMan = mapMan;
		} 

		public void SetMapType(MapTypes mapType_) {
		
			mapType = mapType_;
			_anime.SetFrame((int)mapType);
		}

		void DeleteOverItem() {
			
			Destroy(overItem.gameObject);
			overItem = null;
		}

		/// <summary>
		/// 引数の位置のアイテムがアイテムを設定可能かどうか
		/// </summary>
		/// <returns><c>true</c> 設定可能 , <c>false</c> otherwise.</returns>
		bool IsSettingItem(Vector2 pos) {
			
			if(!MapManager.IsSettingItem(mapType))
				return false;

			// Checks the tile's own position for an actor; a tile with an actor on it cannot take
			// an item.
			if(_mapMan.actorMan.ExistActor(transform.Get2D()))
				return false;

			return true;
		}

		bool ItemSet() {

			if(!IsSettingItem(transform.Get2D()))
				return false;

			var itemMan = _mapMan.itemMan;

			var item = itemMan.GetItem();
			if(item == null) 
				return false;

			// A copy is made so the preview stays available for further placements.
			var obj = (GameObject)Instantiate(item.gameObject);
			overItem = obj.GetComponent<Item>();
			overItem.SetItemType(item.itemType);
			obj.transform.position = transform.position;
			// The item layer (z -1) draws the item in front of the tile at z 0.
			obj.transform.SetPosZ((float)LayerZ.item);
			// Parented to the tile so MapManager.GetDungeonExit can find it through overItem.
			obj.transform.parent = transform;
			// Taken from the count only after the copy exists.
			itemMan.FixItem();

			return true;
		}

		void Awake() {

			_anime = GetComponent<AnimatorFrameControler>();
			_anime.SetFrameNum(Utility.GetEnumLength<MapTypes>());
		}

		// Use this for initialization
		void Start ()
		{
			_man = Manager.GetManager();
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}

		void OnMouseDown() {

			if(!_man.IsEditing())
				return;

			if(overItem == null) {

				var sound = SoundManager.SeType.dontSet;
				if(ItemSet()) {
			
					sound = SoundManager.SeType.set;
				}

				_man.soundMan.PlayOnShot(sound);

			}
			else {
				
				// The count is given back before the item is destroyed, while its type can still
				// be read.
				_mapMan.itemMan.ReleaseItem(overItem.itemType);
				DeleteOverItem();

				_man.soundMan.PlayOnShot(SoundManager.SeType.unset);
			}
		}
	}
}
