/*
 * Runs a chain of SequenceBase steps. Each Update runs the current step and copies its parameter.
 * If the step set nextSeq, Update calls Exit, records the old step's type in preSeq, switches, and
 * calls Init on the new step. Update returns true in every case.
 */
using UnityEngine;
using System;

namespace Library
{
	public class SequenceManager {
		public string parameter { get; private set; }
		public SequenceBase nowSeq { get; private set; }
		public Type preSeq { get; private set; }

		public SequenceManager( SequenceBase firstSeq ) {
			parameter = string.Empty;
			nowSeq = firstSeq;
			nowSeq.Init ();
		}

		public void SetNextSeq( SequenceBase val ) {
			nowSeq.nextSeq = val;
		}

		//更新
		public	bool Update() {

			nowSeq.Update ();

			parameter = nowSeq.parameter;

			if ( nowSeq.nextSeq != null ) {
				D.Log ("Change Seq: " + nowSeq.GetType ().ToString () + " -> " + nowSeq.nextSeq.GetType ().ToString (), false);
				nowSeq.Exit ();
				preSeq = nowSeq.GetType ();
				nowSeq = nowSeq.nextSeq;
				nowSeq.Init ();
			}
			return true;
		}
	}
}
