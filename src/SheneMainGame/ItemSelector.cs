/*
 * One clickable item slot that shows its item type as an animation frame and its remaining
 * quantity as text. ItemManager sets it up through SetItem and SetItemManager. A click while
 * editing hands it to ItemManager as the current pick, and UseItem and ReleaseItem keep the shown
 * count in step.
 */
using UnityEngine;
using Common.Enums;
using Library;

namespace SheneMainGame
{
	public class ItemSelector : MonoBehaviour {

		public ItemTypes _itemType;

		[SerializeField]
		GameObject _itemSelectObj;
		[SerializeField]
		Text2DAscii _text;
		[SerializeField]
		GameObject _selCursor;

		AnimatorFrameControler _anime;

		public int _quantity {get; private set;}

		ItemManager _itemMan;
		Manager _man;

		public void SetItem(ItemTypes itemType, int num) {

			// The count is set before SetText so that the label shows it; _anime must already
			// exist, which Awake ensures.
			_quantity = num;
			_itemType = itemType;
			SetText ();
			_anime.SetFrame((int)itemType);
		}

		public void SetCursor(bool val) {

			_selCursor.SetActive(val);
		}

		public void SetItemManager(ItemManager man) {

			_itemMan = man;
		}

		public void ReleaseItem() {

			_quantity++;
			SetText();
		}

		public void UseItem() {

			_quantity--;
			SetText();
		}

		void SetText() {

			_text.SetText(_quantity.ToString());
		}


		// Use this for initialization
		void Awake ()
		{
	
			_anime = gameObject.GetComponent<AnimatorFrameControler>();
			_anime.SetFrameNum(Utility.GetEnumLength<ItemTypes>());
		}

		// Use this for initialization
		void Start ()
		{
			_man = Manager.GetManager();
			SetCursor(false);
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}

		/// <summary>
		/// Clears every cursor, including this one, before CreateItem and SetCursor(true), so only
		/// this slot ends up marked.
		/// </summary>
		void OnMouseDown() {

			if(!_man.IsEditing())
				return;

			_itemMan.SetAllCursor(false);
			_itemMan.CreateItem(this);
			SetCursor(true);

			_man.soundMan.PlayOnShot(SoundManager.SeType.select);
		}
	}
}
