/*
 * Loads the MainGame scene for a chosen stage and plays it with clicks. Play writes the stage into
 * the global manager's local data before loading, runs three frames and returns the new Manager.
 * The helpers turn palette slots and map tiles into click positions, with rows growing downward as
 * negative y. The tests place arrows from stock, start the walk and check the hero's position,
 * direction and state, the windows found by name, the music clip and the saved clear flag.
 */
using System.IO;
using System.Linq;
using Common;
using Common.Enums;
using Example;
using Library;
using SheneMainGame;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The MainGame scene as the start builds it, played with clicks.
	/// </summary>
	public class MainGameTests : EngineTest
	{
		public MainGameTests()
		{
			// Registration runs for each test before any Play loads the scene.
			MainGameScene.Register();
		}

		private static Manager Play(int stage)
		{
			GlobalManager.GetInstance().localData.selStage = stage;
			Host.LoadScene("MainGame");
			Host.RunFrames(3);
			return Manager.GetManager();
		}

		/// <summary>
		/// Palette slot n is clicked at (2n, 2), and tile (column, row) at (column, -row).
		/// </summary>
		private static GameObject Pick(int slot) { return Host.Click(new Vector2(2 * slot, 2)); }
		private static GameObject Tile(int column, int row) { return Host.Click(new Vector2(column, -row)); }
		private static MapChip Chip(int column, int row) { return Manager.GetManager().mapMan.GetMapChip(new Vector2(column, -row)); }
		private static bool IsOpen(string window) { return GameObject.Find(window) != null; }
		private static Player Hero() { return Manager.GetManager().actorMan.GetPlayer(); }
		/// <summary>
		/// Slot takes the nth ItemSelector in the order of Host.objects.
		/// </summary>
		private static ItemSelector Slot(int slot) { return Host.objects.Select(o => o.GetComponent<ItemSelector>()).Where(s => s != null).ElementAt(slot); }

		// 右の矢印を主人公の下の草地に置いて始める
		private static void StartStageZero()
		{
			Pick(0);
			Tile(1, 2);
			Host.Click(MainGameScene.START);
		}

		[Fact]
		public void StageZeroPlaysToItsClear()
		{
			// The save is deleted first, so IsClear(0, 0) at the end reflects only this run.
			GlobalManager.GetInstance().DeleteGameFile();
			var man = Play(0);
			Assert.False(IsOpen("ClearWindow") || IsOpen("GameOverWindow") || IsOpen("PauseWindow"));

			StartStageZero();
			Host.RunFrame();
			Assert.False(man.IsEditing());
			var music = man.GetComponent<AudioSource>();
			// Walking plays "mainGame" on a loop; clearing switches to a non-looping "clear".
			Assert.True(music.isPlaying && music.loop && music.clip.name == "mainGame");

			Host.RunFrames(150);
			Assert.True(IsOpen("ClearWindow"));
			Assert.False(IsOpen("GameOverWindow"));
			Assert.Equal(new Vector2(4f, -2f), Hero().transform.Get2D());
			Assert.True(music.isPlaying && !music.loop && music.clip.name == "clear");
			// A fresh GlobalManager instance is used rather than the singleton, so the clear has
			// to be stored where a new instance can read it.
			Assert.True(new GlobalManager().IsClear(0, 0));
		}

		[Fact]
		public void NothingSoundsWhileSoundIsOff()
		{
			// With SetMute(false), starting the stage plays no music; the finally block restores
			// true for the other tests.
			GlobalManager.GetInstance().SetMute(false);
			try {
				var man = Play(0);
				Host.Click(MainGameScene.START);
				Assert.False(man.GetComponent<AudioSource>().isPlaying);
			} finally {
				GlobalManager.GetInstance().SetMute(true);
			}
		}

		[Fact]
		public void EditingPlacesFromStockAndGivesBack()
		{
			var man = Play(0);
			// A tile clicked with no item picked stays empty.
			Tile(2, 2);
			Assert.Null(Chip(2, 2).overItem);

			Assert.Equal("ItemSelector(Clone)", Pick(0).name);
			Assert.Equal(1, Slot(0)._quantity);
			// These two tiles refuse the arrow, and stock stays at 1.
			Tile(0, 2);
			Tile(1, 0);
			Assert.Null(Chip(0, 2).overItem);
			Assert.Null(Chip(1, 0).overItem);

			// Placing the only arrow drops stock to 0, so the next tile click places nothing.
			Tile(1, 2);
			Assert.Equal(ItemTypes.allow_6, Chip(1, 2).overItem.itemType);
			Assert.Equal(0, Slot(0)._quantity);
			Tile(2, 2);
			Assert.Null(Chip(2, 2).overItem);

			// Clicking the placed arrow takes it back after a frame and restores stock to 1; the
			// pick is still held, so (2, 2) now takes the arrow.
			Tile(1, 2);
			Host.RunFrame();
			Assert.Null(Chip(1, 2).overItem);
			Assert.Equal(1, Slot(0)._quantity);
			Tile(2, 2);
			Assert.NotNull(Chip(2, 2).overItem);
		}

		[Fact]
		public void BlockedStepEndsInGameOver()
		{
			var man = Play(0);
			// Starting with no arrow placed, the hero stops at (1, -2) in dontWalk and the stage
			// ends in game over.
			Host.Click(MainGameScene.START);
			Host.RunFrames(100);
			Assert.Equal(Actor.State.dontWalk, Hero().state);
			Assert.Equal(new Vector2(1f, -2f), Hero().transform.Get2D());
			Assert.True(IsOpen("GameOverWindow"));
			Assert.Equal("gameover", man.GetComponent<AudioSource>().clip.name);

			// Retry builds a new Manager on the same stage, which is why it is NotSame yet still
			// reports stage 0.
			Host.Click(MainGameScene.RETRY);
			Host.RunFrames(70);
			Assert.NotSame(man, Manager.GetManager());
			Assert.Equal(0, Manager.GetManager().GetStageNo());
			Assert.False(IsOpen("GameOverWindow"));
		}

		[Fact]
		public void TunnelMovesTheHeroToTheOtherTunnel()
		{
			Play(1);
			Pick(0);
			Tile(1, 1);
			Tile(4, 1);
			Host.Click(MainGameScene.START);
			Host.RunFrames(2);
			// Waits at most 60 frames while the hero is still moving, then checks that it came out
			// at the other tunnel facing right.
			for (int i = 0; i < 60 && Hero().state == Actor.State.move; ++i) { Host.RunFrame(); }
			Assert.Equal(new Vector2(4f, -1f), Hero().transform.Get2D());
			Assert.Equal(Direction.Right, Hero().direction);
			Host.RunFrames(30);
			Assert.True(IsOpen("ClearWindow"));
		}

		[Fact]
		public void EnemyShotOnTheWayEndsInGameOver()
		{
			// Stage 3 uses items from two slots; the hero turns right, then down, and dies at (2,
			// -3), after which no Shot remains and every enemy is back in wait.
			Play(3);
			Pick(0);
			Tile(0, 1);
			Pick(1);
			Tile(2, 1);
			Host.Click(MainGameScene.START);
			Host.RunFrames(30);
			Assert.Equal(Direction.Right, Hero().direction);
			Host.RunFrames(200);
			Assert.Equal(Direction.Down, Hero().direction);
			Assert.Equal(Actor.State.die, Hero().state);
			Assert.Equal(new Vector2(2f, -3f), Hero().transform.Get2D());
			Assert.True(IsOpen("GameOverWindow"));
			Assert.DoesNotContain(Host.objects, o => o.GetComponent<Shot>() != null);
			Assert.All(Manager.GetManager().actorMan.GetEnemys(), e => Assert.Equal(Actor.State.wait, e.state));
		}

		[Fact]
		public void PauseFreezesTheWalkAndResumeGoesOn()
		{
			var man = Play(0);
			Host.Click(MainGameScene.PAUSE);
			Host.RunFrame();
			Assert.True(IsOpen("PauseWindow"));
			// While paused, a tile click lands on PauseWindow instead of the map.
			Assert.Equal("PauseWindow", Tile(1, 2).name);
			Host.Click(MainGameScene.RESUME_OR_NEXT);
			Host.RunFrame();
			Assert.True(man.IsEditing());
			Assert.False(IsOpen("PauseWindow"));

			StartStageZero();
			Host.RunFrames(5);
			Host.Click(MainGameScene.PAUSE);
			Host.RunFrames(2);
			// Height is read two frames after pausing, and must not change over 60 more frames.
			var at = Hero().transform.position.y;
			Host.RunFrames(60);
			Assert.Equal(at, Hero().transform.position.y);

			Host.Click(MainGameScene.RESUME_OR_NEXT);
			Host.RunFrames(150);
			Assert.True(IsOpen("ClearWindow"));
		}

		[Fact]
		public void NextExitAndBackLoadTheirScenes()
		{
			Play(0);
			StartStageZero();
			Host.RunFrames(150);
			// Next after a clear reloads MainGame with stage 1.
			Host.Click(MainGameScene.RESUME_OR_NEXT);
			Host.RunFrames(70);
			Assert.Equal("MainGame", Application.loadedLevelName);
			Assert.Equal(1, Manager.GetManager().GetStageNo());

			Host.Click(MainGameScene.PAUSE);
			Host.Click(MainGameScene.EXIT);
			Host.RunFrames(70);
			Assert.Equal("StageSelect", Application.loadedLevelName);

			// Next from the last stage goes to StageSelect and keeps selStage at the last stage.
			Play(Consts.MAX_STAGE_NUM - 1).NextStage();
			Host.RunFrames(70);
			Assert.Equal("StageSelect", Application.loadedLevelName);
			Assert.Equal(Consts.MAX_STAGE_NUM - 1, GlobalManager.GetInstance().localData.selStage);

			// On Android, a held Escape leaves for StageSelect.
			Application.platform = RuntimePlatform.Android;
			Play(0);
			Host.heldKeys.Add(KeyCode.Escape);
			Host.RunFrames(70);
			Assert.Equal("StageSelect", Application.loadedLevelName);
		}

		[Fact]
		public void EveryStageBuildsItsMapActorsAndPalette()
		{
			string data = Path.Combine(System.AppContext.BaseDirectory, "StageData");
			for (int stage = 0; stage < Consts.MAX_STAGE_NUM; ++stage) {
				var map = File.ReadAllLines(Path.Combine(data, "map_" + stage.ToString("00") + ".csv")).Where(l => l.Length > 0).ToArray();
				var actors = File.ReadAllLines(Path.Combine(data, "actor_" + stage.ToString("00") + ".csv")).Where(l => l.Length > 0).ToArray();
				string output = Capture(() => Play(stage));
				Assert.DoesNotContain("ERROR", output);
				// Each map CSV cell yields one MapChip, and the actor grid must match the map's
				// shape row by row.
				Assert.Equal(map.Sum(l => l.Split(',').Length), Host.objects.Count(o => o.GetComponent<MapChip>() != null));
				Assert.Equal(map.Select(l => l.Split(',').Length), actors.Select(l => l.Split(',').Length));
				// Every nonzero actor cell except one (the hero) counts as an enemy.
				Assert.Equal(actors.Sum(l => l.Split(',').Count(c => c != "0")) - 1, Manager.GetManager().actorMan.GetEnemys().Count);
				Assert.NotNull(Hero());
				Assert.Contains(Host.objects, o => o.GetComponent<ItemSelector>() != null);
			}
		}
	}
}
