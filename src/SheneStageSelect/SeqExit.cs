/*
 * Stage-select sequence whose Init, Update and Exit only call the SequenceBase versions.
 */
using UnityEngine;
using Common.Enums;
using Library;

namespace SheneStageSelect
{
	public class SeqExit : SequenceBase {


		public override void Init ()
		{
			base.Init ();
		}

		public override void Update ()
		{
			base.Update ();
		}

		public override void Exit ()
		{
			base.Exit ();
		}
	}
}
