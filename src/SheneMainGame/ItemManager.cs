/*
 * Builds the stage's row of item selectors from a hard-coded per-stage table and tracks the
 * player's current pick as a selector plus a preview Item instance. SeqCreateMap calls
 * CreateItemSelectors, which needs _man from Start. A selector click calls SetAllCursor and then
 * CreateItem, which replaces the preview. Map tiles then call GetItem to copy that preview and
 * FixItem to take one from the count. When an item is removed from a tile, ReleaseItem gives one
 * back to the matching selector.
 */
using System.Collections.Generic;
using UnityEngine;
using Library;
using Common.Enums;

namespace SheneMainGame
{
	public class ItemManager : MonoBehaviour {

		[SerializeField]
		ItemSelector itemSelector;

		[SerializeField]
		Vector2 margin;
		[SerializeField]
		Vector2 padding;

		/// <summary>
		/// Filled only by CreateItemSelectors, so SetAllCursor and ReleaseItem must not run before
		/// it.
		/// </summary>
		List<ItemSelector> _itemSelectors;
		Manager _man;

		[SerializeField]
		Item _itemObj;

		/// <summary>
		/// The preview item is a template that tiles copy; it stays selected after each placement,
		/// so the same pick can be placed again until its count runs out.
		/// </summary>
		Item _selItem;
		ItemSelector _selItemSelector;

		public void SetAllCursor(bool val) {

			foreach(ItemSelector sel in _itemSelectors) { 
				
				sel.SetCursor(val);
			}

			ClearSelect();
		}

		public void CreateItem(ItemSelector itemSel) {

			ClearSelect();

			// x and y of -10 put the preview away from the map, whose tiles sit at x 0 and above.
			_selItem = ((GameObject)Instantiate(_itemObj.gameObject)).GetComponent<Item>();
			_selItem.SetItemType(itemSel._itemType);
			_selItem.transform.position = new Vector3(-10f,-10f,(float)LayerZ.item);
			_selItemSelector = itemSel;
		}

		/// <summary>
		/// ユーザーの指定したアイテムを返す、無ければnull
		/// </summary>
		/// <returns>The item.</returns>
		public Item GetItem() {

			// Returning null here makes the clicked tile refuse placement.
			if(_selItemSelector == null) {
				return null;
			}

			// A count of zero blocks placement even though the preview still exists.
			if(_selItemSelector._quantity <= 0) {
				return null;
			}

			return _selItem;
		}

		public void FixItem() {

			if(_selItemSelector == null) {
				return;
			}

			// Only the count changes; the selection and preview are kept.
			_selItemSelector.UseItem();
		}

		public void ReleaseItem( ItemTypes itemType) {

			// Stops at the first selector of that type; each stage table has a type as a key at
			// most once, so there is only one such selector.
			foreach(ItemSelector sel in _itemSelectors) {				
				
				if(sel._itemType != itemType)
					continue;

				sel.ReleaseItem();
				break;
			}
		}

		public void CreateItemSelectors() {

			int stageNo = _man.GetStageNo();
			D.Log("STAGE " + stageNo, false);
			var stageItems = GetStageItems();

			// The table has 12 entries (stages 0 to 11); any other stage number makes this indexer
			// throw.
			var items = stageItems[stageNo];
			int no = 0;
			_itemSelectors = new List<ItemSelector>();
			foreach(var item in items) {

				var obj = (GameObject)Instantiate(itemSelector.gameObject);
				var sel = obj.GetComponent<ItemSelector>();
				sel.SetItem(item.Key, item.Value);
				sel.SetItemManager(this);
				obj.transform.parent = transform;

				// With margin (1, -5) and padding (1.5, 0), the third selector (no = 2) lands at
				// (4, -5).
				float x = margin.x + (padding.x * no);
				float y = margin.y + (padding.y * no);
				obj.transform.Set2D(new Vector2(x, y));

				_itemSelectors.Add(sel);
				no++;
			}
		}

		void ClearSelect() {

			// Cleared before the destroy, so GetItem and FixItem see no selection from here on.
			_selItemSelector = null;

			if(_selItem != null) {
				Destroy(_selItem.gameObject);
				_selItem = null;
			}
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

		/// <summary>
		/// ステージ毎のアイテム
		/// </summary>
		/// <returns>The stage items.</returns>
		List<Dictionary<ItemTypes, int>> GetStageItems() {
		
			// Index is the stage number; each key is an item type and its value is the starting
			// quantity shown on that selector.
			var items = new List<Dictionary<ItemTypes, int>>();

			// STAGE No.0 右２０
			items.Add(new Dictionary<ItemTypes, int> {
				{ ItemTypes.allow_6, 1},
			});

			// STAGE No.1 右２８
			items.Add(new Dictionary<ItemTypes, int> {
				{ ItemTypes.dungeon, 2},
			});

			// STAGE No.2 右３６
			items.Add(new Dictionary<ItemTypes, int> {
				{ ItemTypes.allow_8, 1},
				{ ItemTypes.allow_6, 3},
				{ ItemTypes.allow_2, 2},
				{ ItemTypes.allow_4, 1},
			});

			// STAGE No.3 右４４
			items.Add(new Dictionary<ItemTypes, int> {
				{ ItemTypes.allow_6, 1},
				{ ItemTypes.allow_2, 1},
				{ ItemTypes.allow_4, 1},
			});

			// STAGE No.4 右５８
			items.Add(new Dictionary<ItemTypes, int> {
				{ ItemTypes.allow_4, 1},
				{ ItemTypes.dungeon, 2},
			});

			// STAGE No.5 右７０
			items.Add(new Dictionary<ItemTypes, int> {
				{ ItemTypes.allow_8, 1},
				{ ItemTypes.allow_6, 1},
				{ ItemTypes.allow_2, 1},
				{ ItemTypes.allow_4, 1},
				{ ItemTypes.dungeon, 2},
			});
			
			// STAGE No.6 右１２０
			items.Add(new Dictionary<ItemTypes, int> {
				{ ItemTypes.allow_6, 1},
				{ ItemTypes.allow_2, 1},
				{ ItemTypes.dungeon, 2},
			});

			// STAGE No.7 右１３６
			items.Add(new Dictionary<ItemTypes, int> {
				{ ItemTypes.allow_8, 1},
				{ ItemTypes.allow_6, 2},
				{ ItemTypes.allow_2, 2},
				{ ItemTypes.allow_4, 1},
			});

			// STAGE No.8 右１５６
			items.Add(new Dictionary<ItemTypes, int> {
				{ ItemTypes.allow_8, 2},
				{ ItemTypes.allow_6, 2},
				{ ItemTypes.allow_2, 2},
				{ ItemTypes.allow_4, 2},
			});

			// STAGE No.9 右２０６
			items.Add(new Dictionary<ItemTypes, int> {
				{ ItemTypes.allow_8, 1},
				{ ItemTypes.allow_6, 1},
				{ ItemTypes.allow_2, 1},
				{ ItemTypes.allow_4, 1},
			});

			// STAGE No.10 右２３６
			items.Add(new Dictionary<ItemTypes, int> {
				{ ItemTypes.allow_8, 3},
				{ ItemTypes.allow_6, 3},
				{ ItemTypes.allow_2, 3},
				{ ItemTypes.allow_4, 3},
				{ ItemTypes.dungeon, 2},
			});
			
			// STAGE No.11 右２５４
			items.Add(new Dictionary<ItemTypes, int> {
				{ ItemTypes.allow_8, 3},
				{ ItemTypes.allow_6, 3},
				{ ItemTypes.allow_2, 3},
				{ ItemTypes.allow_4, 3},
			});

			return items;
		}
	}
}
