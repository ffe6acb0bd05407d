/*
 * Sequence whose Init, Update and Exit only call the SequenceBase versions.
 */
using UnityEngine;

namespace SheneMainGame
{
	public class SeqBattle : Library.SequenceBase {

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
