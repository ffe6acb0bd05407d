/*
 * Builds the map, then the actors, then the item selectors for the current stage in Init, and
 * moves to the editing sequence on its first Update.
 */
using UnityEngine;
using Library;

namespace SheneMainGame
{
	/// <summary>
	/// メインゲームのマップを生成
	/// </summary>
	public class SeqCreateMap : SequenceBase {

		Manager _man;

		public override void Init ()
		{
			base.Init ();
			_man = Manager.GetManager();

			_man.mapMan.CreateMap();
			_man.actorMan.CreateActors();
			_man.itemMan.CreateItemSelectors();
		}

		public override void Update ()
		{
			base.Update ();
			// Set on every update; the hand-off to SeqEdit is done through nextSeq.
			nextSeq = new SeqEdit();
		}
		

		public override void Exit ()
		{
			base.Exit ();
		}
	}

}
