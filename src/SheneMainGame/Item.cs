using UnityEngine;
using Library;
using Common.Enums;

namespace SheneMainGame
{
	/// <summary>
	/// アイテム
	/// </summary>
	public class Item : MonoBehaviour {

		AnimatorFrameControler _anime;

		public ItemTypes itemType {get; private set;}

		public void SetItemType(ItemTypes val) {

			itemType = val;
			// The frame index is the enum's numeric value, so ItemTypes order must match the
			// animator's frame order.
			_anime.SetFrame((int)itemType);
		}

		void Awake() {

			_anime = GetComponent<AnimatorFrameControler>();
			// One animation frame per ItemTypes value; this must run before SetItemType is ever
			// called.
			_anime.SetFrameNum(Utility.GetEnumLength<ItemTypes>());
			itemType = ItemTypes.none;
		}
		// Use this for initialization
		void Start ()
		{
		
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}
	}
}
