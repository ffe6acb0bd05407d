/*
 * Base for one step of a sequence. Setting nextSeq asks SequenceManager to switch steps after this
 * step's Update.
 */
using UnityEngine;

namespace Library
{
	public abstract class SequenceBase {
		public SequenceBase nextSeq;

		public string parameter { get; private set; }

		public virtual void Init ()
		{
			D.Log("CreateSeq:" + GetType().ToString(), false);
			parameter = string.Empty;
		}

		public virtual void Update () {
		}

		public virtual void Exit () {
		}
	}	
}
