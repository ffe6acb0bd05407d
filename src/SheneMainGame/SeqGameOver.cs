using UnityEngine;
using Library;

namespace SheneMainGame
{
	/// <summary>
	/// ゲームオーバー。ウィンドウのボタン(リトライ、終了)を待つ
	/// </summary>
	public class SeqGameOver : SequenceBase {
	}
}
