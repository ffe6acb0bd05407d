using UnityEngine;
using Library;

namespace SheneMainGame
{
	/// <summary>
	/// ポーズ中。ウィンドウのボタン(再開、終了)を待つ
	/// </summary>
	public class SeqPause : SequenceBase {
	}
}
