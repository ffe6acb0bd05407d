/*
 * Checks that clear records and sound settings survive into a new GlobalManager, and that damaged
 * or deleted files give fresh data. It also covers how GameData indexes stages, and how scene
 * buttons, ad calls and the number display behave across Host frames.
 */
using System.IO;
using Common;
using Common.Enums;
using Library;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class CommonTests : EngineTest
	{
		private static readonly string GAME_FILE = Consts.USER_DATA_PATH + "/" + Consts.SAVE_FILE_NAME;
		private static readonly string CONFIG_FILE = Consts.USER_DATA_PATH + "/" + Consts.CONFIG_FILE_NAME;

		[Fact]
		public void SaveDataComesBackInANewGlobalManager()
		{
			var global = new GlobalManager();
			global.Clear(1, 3);
			global.SaveGameFile();
			// SetMute(false) reads back as IsSoundEnable false in a new manager, with no save call
			// after it, and SetMute(true) reads back as true.
			global.SetMute(false);

			var again = new GlobalManager();
			Assert.True(again.IsClear(1, 3));
			Assert.False(again.IsClear(1, 4));
			Assert.False(again.IsSoundEnable());
			Assert.DoesNotContain("YOUR", File.ReadAllText(GAME_FILE));

			again.SetMute(true);
			Assert.True(new GlobalManager().IsSoundEnable());
		}

		[Fact]
		public void DamagedOrDeletedFilesGiveAFreshRecord()
		{
			var global = new GlobalManager();
			global.Clear(0, 0);
			global.SaveGameFile();
			File.WriteAllText(GAME_FILE, "damaged");
			Assert.False(new GlobalManager().IsClear(0, 0));
			// The new manager left a readable file in place of the damaged one.
			Assert.NotNull(FileManager.LoadFromXml<GameData>(GAME_FILE, "YOUR_SAVE_KEY_16", "YOURKEY2"));

			global.SetMute(false);
			global.DeleteGameFile();
			global.DeleteConfigFile();
			Assert.False(File.Exists(GAME_FILE) || File.Exists(CONFIG_FILE));
			Assert.True(new GlobalManager().IsSoundEnable());
			// A new manager recreates both deleted files, with sound enabled.
			Assert.True(File.Exists(GAME_FILE) && File.Exists(CONFIG_FILE));
		}

		[Fact]
		public void GameDataIndexesAreaTimesTwelvePlusStage()
		{
			var data = new GameData();
			data.Clear(2, 3);
			// The index is area * 12 + stage: 2 * 12 + 3 = 27.
			Assert.True(data.clearList[27]);
			// Stage 15 of area 1 is not rejected; 12 + 15 also lands on 27.
			Assert.True(data.IsClear(1, 15));
			Assert.False(data.IsClear(2, 4));
			// Area 5 gives index 60, which lies past the list.
			Assert.Throws<System.IndexOutOfRangeException>(() => data.IsClear(5, 0));
			// A missing file gives null, not an exception.
			Assert.Null(FileManager.LoadFromXml<GameData>(GAME_FILE + ".none", "YOUR_SAVE_KEY_16", "YOURKEY2"));
		}

		private static MyButton SceneButton(Shenes target)
		{
			var button = Make<MyButton>("Button", b => Host.Set(b, "_moveShene", target), 3f, 3f);
			button.gameObject.AddComponent<BoxCollider>();
			return button;
		}

		[Fact]
		public void SceneButtonFadesOutThenLoadsItsScene()
		{
			Host.RegisterScene("Title", () => new GameObject("TitleMark"));
			var manager = TestManager.Create();
			SceneButton(Shenes.Title);
			Host.RunFrame();

			Host.Click(new Vector2(3f, 3f));
			Host.RunFrames(30);
			// Thirty frames after the click the fade is still running and the scene has not
			// changed; by frame 70 it has.
			Assert.True(manager.IsFading());
			Assert.Equal("Empty", Application.loadedLevelName);

			Host.RunFrames(40);
			Assert.Equal("Title", Application.loadedLevelName);
			Assert.NotNull(GameObject.Find("TitleMark"));
			// The manager went with the old scene when Title was loaded.
			Assert.Null(GameObject.Find(Consts.MANAGER_NAME));
		}

		[Fact]
		public void SceneButtonWithNoneStays()
		{
			TestManager.Create();
			SceneButton(Shenes.None);
			Host.RunFrame();
			Assert.NotNull(Host.Click(new Vector2(3f, 3f)));
			Host.RunFrames(100);
			Assert.Equal("Empty", Application.loadedLevelName);
		}

		[Fact]
		public void IconAdCallsReachTheAdStandIn()
		{
			var manager = TestManager.Create();
			string output = Capture(() => {
				manager.GameFeat_loadGF();
				manager.GameFeat_visibleIconAd();
				manager.GameFeat_invisibleIconAd();
				manager.GameFeat_SetQuitPopup(true);
			});
			Assert.Contains("GameFeat: load", output);
			Assert.Contains("GameFeat: show", output);
			Assert.Contains("GameFeat: hide", output);
			Assert.True(GameFeatManager.GetInstance()._isQuitPopup);
		}

		[Fact]
		public void NumberManagerShowsDigitsFromTheRight()
		{
			var digits = new GameObject[3];
			for (int i = 0; i < digits.Length; ++i) {
				digits[i] = Make<FrameController>("Digit" + i, f => {
					f.gameObject.AddComponent<SpriteRenderer>();
					f.animeMatrix = new FrameController.Size { Col = 10, Row = 1 };
					f.animeSchedule = new FrameController.AnimeSchedule[0];
				}).gameObject;
			}
			var numbers = Make<NumberManager>("Numbers", n => n.Numbers = digits);

			numbers.Number = 42;
			Host.RunFrames(2);
			// Digits fill from the right: for 42, the first shows 2, the second 4, and the third
			// is hidden.
			Assert.Equal(2, digits[0].GetComponent<FrameController>().frame);
			Assert.Equal(4, digits[1].GetComponent<FrameController>().frame);
			Assert.False(digits[2].renderer.enabled);
			// Frame 2 of 10 columns gives an offset of 2 / 10 = 0.2.
			Assert.Equal(0.2f, digits[0].renderer.sharedMaterial.mainTextureOffset.x, 4);

			numbers.Number = 7;
			Host.RunFrames(2);
			Assert.Equal(7, digits[0].GetComponent<FrameController>().frame);
			Assert.True(digits[1].renderer.enabled);
			// For 7, the second digit is shown as 0 rather than hidden.
			Assert.Equal(0, digits[1].GetComponent<FrameController>().frame);
		}
	}
}
