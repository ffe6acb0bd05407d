/*
 * Main-game scene controller that exposes the sub-managers on the same object through a static
 * instance. It drives the game by putting sequence objects into _seqMan, whether from
 * MainGameSeqMove, from pause, resume, death or game start, or from SeqInit at Awake. It also
 * opens the matching info window, plays sound, pauses or stops iTween, and saves progress on
 * clear.
 */
using System;
using UnityEngine;
using Common;
using Common.Enums;
using Library;

namespace SheneMainGame
{
	/// <summary>
	/// メインゲームマネージャー
	/// </summary>
	public class Manager : MyManager {

		public enum MainGameSeq {

			move,
			checkFloor,
			enemyTerm,
			checkDie,
			clear,
		}

		/// <summary>
		/// Set in Awake; other components read it in their Start, which runs after every Awake.
		/// </summary>
		static Manager _man;
		public MapManager mapMan {get; private set;}
		public ItemManager itemMan {get; private set;}
		public ActorManager actorMan {get; private set;}
		public InfoBoardManager infoMan;
		public SoundManager soundMan {get; private set;}

		public static Manager GetManager() {
		
			return _man;
		}

		/// <summary>
		/// アイテムを設定中か
		/// </summary>
		/// <returns><c>true</c>, if setting item was ised, <c>false</c> otherwise.</returns>
		public bool IsEditing() {

			// Exact type match, so a subclass of SeqEdit would not count as editing.
			if(_seqMan.nowSeq.GetType() == typeof(SeqEdit))
				return true;

			return false;
		}

		public void MainGameSeqMove(MainGameSeq seq) {

			// checkFloor has no case and falls to default, which sets no next sequence.
			switch(seq) {
				
			case MainGameSeq.checkDie :
				
				_seqMan.SetNextSeq(new SeqCheckDie());
				break;

			case MainGameSeq.move :

 				_seqMan.SetNextSeq(new SeqMove());
				break;

			case MainGameSeq.enemyTerm :

				_seqMan.SetNextSeq(new SeqEnemyTerm());
				break;
				
			case MainGameSeq.clear :
				
				_seqMan.SetNextSeq(new SeqClear());
				break;

			default :
				break;
			}
		}

		public int GetStageNo() {

			return (globalMan.localData.selStage);
		}

		public override void Move(Shenes shene) {

			GameFeat_invisibleIconAd();
			base.Move(shene);
		}

		public void GameStart() {

			MainGameSeqMove(MainGameSeq.move);

			soundMan.PlaySound(SoundManager.SoundType.mainGame);
		}

		public void Die() {

			infoMan.Open(InfoBoardManager.WindowType.gameOver);
			soundMan.PlaySoundOneShot(SoundManager.SoundType.gameover);
			iTween.Stop();
			_seqMan.SetNextSeq(new SeqGameOver());
		}
		
		public void Pause() {

			_seqMan.SetNextSeq(new SeqPause());
			infoMan.Open(InfoBoardManager.WindowType.pause);
			iTween.Pause();
		}

		public void Resume() {

			// A fresh instance of the previous sequence's type is made, so whatever state that
			// instance held is not carried over.
			SequenceBase preSeq = (SequenceBase) System.Activator.CreateInstance(_seqMan.preSeq);
			_seqMan.SetNextSeq(preSeq);
			infoMan.Close();

			iTween.Resume();
		}

		/// <summary>
		/// リトライする、ゲームシーンを同じエリアで再開する
		/// </summary>
		public void Retry() {

			Move(Shenes.MainGame);
		}

		public void NextStage() {

			// After the last stage there is no entry in the stage tables, so it goes to the stage
			// select as Exit does.
			if(globalMan.localData.selStage >= Consts.MAX_STAGE_NUM - 1) {

				Exit();
				return;
			}

			// Increased before Move, so the reloaded MainGame scene reads the new stage through
			// GetStageNo.
			globalMan.localData.selStage++;
			D.Log("NEXT STAGE NO" + globalMan.localData.selStage, false);
			Move(Shenes.MainGame);
		}

		public void Clear() {
			
			infoMan.Open(InfoBoardManager.WindowType.clear);
			soundMan.PlaySoundOneShot(SoundManager.SoundType.clear);
			soundMan.PlayOnShot(SoundManager.SeType.move);
			var localData = globalMan.localData;
			// Records the clear for the selected area and stage, and SaveGameFile then writes it
			// out.
			globalMan.Clear(localData.selArea, localData.selStage);

			globalMan.SaveGameFile();
		}

		public void Exit() {

			Move(Shenes.StageSelect);
		}

		protected override void Awake() {
		
			base.Awake();
			// Every main-game run starts from SeqInit.
			_seqMan = new SequenceManager(new SeqInit());
			_man = this;

			mapMan = GetComponent<MapManager>();
			itemMan = GetComponent<ItemManager>();
			actorMan = GetComponent<ActorManager>();
			soundMan = GetComponent<SoundManager>();
		}

		// Use this for initialization
		protected override void Start ()
		{
			base.Start();
		}
		
		// Update is called once per frame
		protected override void Update ()
		{
			base.Update();
		}

		/// <summary>
		/// メインゲームを抜けるときはtweenを止める
		/// </summary>
		void OnDisable() {

			iTween.Stop();
		}

	}
}
