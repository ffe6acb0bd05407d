/*
 * Sequence whose Init, Update and Exit only call the SequenceBase versions.
 */
using UnityEngine;
using Library;
using Common.Enums;

namespace SheneMainGame
{
	public class SeqDoFloorEvent : SequenceBase 
	{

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
