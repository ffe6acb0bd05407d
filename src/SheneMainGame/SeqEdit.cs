/*
 * Editing sequence that lets tiles and selectors take clicks through IsEditing, and goes back to
 * stage select on the Android back key.
 */
using UnityEngine;
using Library;

namespace SheneMainGame
{
	/// <summary>
	/// マップ編集シーケンス、ここは自由に何かを置ける
	/// </summary>
	public class SeqEdit : SequenceBase {

		Manager _man;

		public override void Init ()
		{
			base.Init ();
			_man = Manager.GetManager();
		}

		public override void Update ()
		{
			base.Update ();

			// Checked every frame while editing; the move leaves the main game scene.
			if(Utility.IsAndroidEscape()) {

				_man.Move(Common.Enums.Shenes.StageSelect);
			}
		}

		public override void Exit ()
		{
			base.Exit ();
		}
	}
}
