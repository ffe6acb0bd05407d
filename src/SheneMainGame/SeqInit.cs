using UnityEngine;
using Library;

namespace SheneMainGame
{
	/// <summary>
	/// 最初のシーケンス。Manager の公開前に作られるので、Init では Manager を使わない
	/// </summary>
	public class SeqInit : SequenceBase {

		public override void Update ()
		{
			base.Update ();
			nextSeq = new SeqCreateMap();
		}
	}
}
