/*
 * Game-over sequence whose Init, Update and Exit only call the SequenceBase versions.
 */
using UnityEngine;

namespace SheneMainGame
{
	/// <summary>
	/// ゲームオーバーの演出
	/// </summary>
	public class SeqDieing : Library.SequenceBase {
	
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
