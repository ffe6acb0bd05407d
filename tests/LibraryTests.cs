/*
 * Each component is built inactive through Make, configured, then activated, and the tests check
 * it by running frames, clicking world positions, reading console output captured by Capture, or
 * reading component state. The link tests pass only when a click writes an "OpenURL: " line
 * carrying the expected address. WebImageLoader fetches its image and link text from a
 * LocalServer, and RunUntil gives the download real time to finish. ScreenTests changes
 * Screen.width and Screen.height and puts back 640x960 in a finally block, so the tests that
 * follow still see that size.
 */
using System.IO;
using System.Linq;
using Common;
using Library;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class LinkAndShareTests : EngineTest
	{
		[Fact]
		public void LinkButtonsOpenTheirAddress()
		{
			TestManager.Create();
			// Each button gets a BoxCollider at its own x, so a click at x = 1 or x = 3 reaches
			// only that button; BrowseButton's address is a non-public field, so it is set by name
			// through Host.Set.
			Make<BrowseButton>("Browse", b => Host.Set(b, "_url", "https://example.com/browse"), 1f).gameObject.AddComponent<BoxCollider>();
			Make<UrlLinker>("Linker", l => l.url = "https://example.com/link", 3f).gameObject.AddComponent<BoxCollider>();
			Host.RunFrame();

			string output = Capture(() => {
				Host.Click(new Vector2(1f, 0f));
				Host.Click(new Vector2(3f, 0f));
			});
			Assert.Contains("OpenURL: https://example.com/browse", output);
			Assert.Contains("OpenURL: https://example.com/link", output);
		}

		/// <summary>
		/// Builds a clickable banner at x whose image and link text both come from the server; a
		/// link path the server lacks is answered with 404.
		/// </summary>
		private static WebImageLoader Loader(LocalServer server, string link, float x)
		{
			var loader = Make<WebImageLoader>("Banner", l => {
				l.gameObject.AddComponent<SpriteRenderer>();
				l.gameObject.AddComponent<BoxCollider>();
				l.imageUrl = server.root + "banner.png";
				l.linkTextUrl = server.root + link;
			}, x);
			return loader;
		}

		[Fact]
		public void WebImageLoaderShowsTheImageAndOpensOnlyHttpLinks()
		{
			byte[] image = { 137, 80, 78, 71, 1, 2, 3 };
			// The link text is wrapped in spaces and a newline, so the exact OpenURL line expected
			// for it requires the address to be trimmed; bad.txt holds a non-http scheme and
			// none.txt is not served.
			using (var server = new LocalServer(("banner.png", image), ("link.txt", LocalServer.Text(" https://example.com/app \n")),
			                                    ("bad.txt", LocalServer.Text("javascript:alert(1)")))) {
				var good = Loader(server, "link.txt", 0f);
				var bad = Loader(server, "bad.txt", 2f);
				var missing = Loader(server, "none.txt", 4f);
				// Waits for up to 500 frames, sleeping 10 ms after each, until the good banner's
				// texture has data.
				RunUntil(() => good.renderer.material.mainTexture is Texture2D t && t.GetRawTextureData().Length > 0);
				// The texture's raw data must match the served bytes exactly.
				Assert.Equal(image, ((Texture2D)good.renderer.material.mainTexture).GetRawTextureData());
				// The link texts are separate requests, so more frames run before any banner is
				// clicked.
				Host.RunFrames(30);

				Assert.Contains("OpenURL: https://example.com/app", Capture(() => Host.Click(new Vector2(0f, 0f))));
				// Neither the non-http link nor the 404 may lead to an OpenURL call.
				Assert.DoesNotContain("OpenURL", Capture(() => Host.Click(new Vector2(2f, 0f))));
				Assert.DoesNotContain("OpenURL", Capture(() => Host.Click(new Vector2(4f, 0f))));
			}
		}

		[Fact]
		public void ShareCapturesWaitsForTheFileAndPostsIt()
		{
			var sns = Make<SnsManager>("Sns");
			Host.RunFrame();
			string image = Application.persistentDataPath + "/sns_send_picture.png";

			string output = Capture(() => {
				sns.SendSns(SocialConector.ServiceType.Twitter, "cleared", "https://example.com/");
				// The picture is not written yet when SendSns returns, so the post has to wait for
				// a capture made during the next two frames.
				Assert.False(File.Exists(image));
				Host.RunFrames(2);
			});
			Assert.Contains("SocialConector: Twitter post \"cleared\" https://example.com/ image " + image, output);
			Assert.True(File.Exists(image));
			// 二度目は古い画像を送らず、新しいキャプチャを待つ
			Assert.DoesNotContain("SocialConector", Capture(() => sns.SendSns(SocialConector.ServiceType.Facebook, "again", "")));
			Assert.Contains("SocialConector: Facebook", Capture(() => Host.RunFrames(2)));

			// Destroying the manager deletes the picture file by the end of the next frame.
			Object.Destroy(sns.gameObject);
			Host.RunFrame();
			Assert.False(File.Exists(image));
		}

		[Fact]
		public void LeaderboardLogsInReportsAndShows()
		{
			var social = Make<GameSocialManager>("Social");
			bool? result = null;
			// Login returns false at once, and its callback receives true only after a frame runs.
			Assert.False(social.Login(ok => result = ok));
			Host.RunFrame();
			Assert.True(result);
			social.SendScore("stage_board", 1234);
			Assert.Contains("stage_board: 1234", Capture(() => Assert.True(social.ViewLeaderBoard())));
		}
	}

	public class SpriteTests : EngineTest
	{
		[Fact]
		public void DigitManagerAlignsAndFillsFromTheRight()
		{
			var digits = Make<DigitManager>("Digits", d => {
				d.targetObj = SpritePrefab(10);
				d.objNum = 3;
				d.offsetX = 0.2f;
				d.align = Alignment2D.Align.Right;
			});
			// Slots sit 1.2 apart (sprite width 1 plus offsetX 0.2), and right alignment puts the
			// last one at -0.5: -0.5, -1.7, -2.9.
			Assert.Equal(new[] { -2.9f, -1.7f, -0.5f }, digits.objList.Select(o => (float)System.Math.Round(o.transform.position.x, 3)));
			Assert.All(digits.objList, o => Assert.Equal(digits.transform, o.transform.parent));

			// Digits fill from the right, each shown as digit/10 of the animation: 45 puts 5 (0.5)
			// in slot 2 and 4 (0.4) in slot 1, and hides the unused leading slot.
			digits.SetValue(45);
			Assert.Equal(0.5f, digits.objList[2].GetComponent<Animator>().normalizedTime, 4);
			Assert.Equal(0.4f, digits.objList[1].GetComponent<Animator>().normalizedTime, 4);
			Assert.False(digits.objList[0].renderer.enabled);

			// With viewZero set, 7 shows its leading slot as digit 0 (time 0).
			digits.viewZero = true;
			digits.SetValue(7);
			Assert.True(digits.objList[0].renderer.enabled);
			Assert.Equal(0f, digits.objList[0].GetComponent<Animator>().normalizedTime, 4);
		}

		[Fact]
		public void TextShowsEachCharacterAsItsCodeFrame()
		{
			var text = Make<Text2DAscii>("Text", t => {
				t.targetObj = SpritePrefab(256);
				t.align = Alignment2D.Align.Center;
				Host.Set(t, "text", "AB");
			});
			Assert.Equal(2, text.objList.Count);
			Assert.Equal(new[] { -0.5f, 0.5f }, text.objList.Select(o => o.transform.position.x));
			// Each character's frame is its code over 256: 'B' is 66, so 66/256; centering places
			// the two characters at -0.5 and 0.5.
			Assert.Equal(66f / 256f, text.objList[1].GetComponent<Animator>().normalizedTime, 5);

			// An empty string leaves the old objects in place; after "xyz" and one frame, three
			// children remain.
			text.SetText("");
			Assert.Equal(2, text.objList.Count);
			text.SetText("xyz");
			Host.RunFrame();
			Assert.Equal(3, text.transform.childCount);
		}

		[Fact]
		public void FrameControllerShowsTheCellFlippedOrNot()
		{
			var sheet = Make<FrameController>("Sheet", f => {
				f.gameObject.AddComponent<SpriteRenderer>();
				f.animeMatrix = new FrameController.Size { Col = 4, Row = 2 };
				f.animeSchedule = new FrameController.AnimeSchedule[0];
				f.frame = 5;
			});
			Host.RunFrame();
			// On a 4x2 sheet, frame 5 is column 5 % 4 = 1 (x offset 0.25) and row 5 / 4 = 1
			// counted from the top, which gives a y offset of (2 - 1 - 1) * 0.5 = 0.
			Assert.Equal(new Vector2(0.25f, 0.5f), sheet.renderer.sharedMaterial.mainTextureScale);
			Assert.Equal(new Vector2(0.25f, 0f), sheet.renderer.sharedMaterial.mainTextureOffset);

			sheet.isFlipX = true;
			Host.RunFrame();
			// Flipping makes the x scale negative and moves the offset to the cell's right edge:
			// 0.25 + 0.25 = 0.5.
			Assert.Equal(new Vector2(-0.25f, 0.5f), sheet.renderer.sharedMaterial.mainTextureScale);
			Assert.Equal(new Vector2(0.5f, 0f), sheet.renderer.sharedMaterial.mainTextureOffset);
		}

		[Fact]
		public void MuterSwitchesIconsAndVolume()
		{
			var on = Make<SpriteRenderer>("On");
			var off = Make<SpriteRenderer>("Off");
			var muter = Make<Muter2D>("Muter", m => { m.imgSoundOn = on; m.imgSoundOff = off; });
			Host.RunFrame();
			Assert.True(on.enabled && !off.enabled);
			Assert.Equal(1f, AudioListener.volume);

			// SwichEnable toggles both icons and AudioListener.volume together; SetEnable(true)
			// restores the sound-on state.
			muter.SwichEnable();
			Assert.True(off.enabled && !on.enabled);
			Assert.Equal(0f, AudioListener.volume);

			muter.SetEnable(true);
			Assert.True(on.enabled && !off.enabled);
			Assert.Equal(1f, AudioListener.volume);
		}
	}

	public class ScreenTests : EngineTest
	{
		/// <summary>
		/// The viewport keeps a 640:960 shape. 640x1136 is taller than that, so the height fraction
		/// is 960/1136 = 0.8451 and y = (1 - 0.8451) / 2 = 0.0775. 1536x2048 is wider, so the width
		/// fraction is 2048 * 640 / 960 / 1536 = 0.8889, x = 0.0556 and the scale is 2048/960 =
		/// 2.1333.
		/// </summary>
		[Theory]
		[InlineData(640, 1136, 0f, 0.0775f, 1f, 0.8451f, 1f)]
		[InlineData(1536, 2048, 0.0556f, 0f, 0.8889f, 1f, 2.1333f)]
		public void CameraAndGuiFitTheFixedAspect(int width, int height, float x, float y, float w, float h, float scale)
		{
			Screen.width = width;
			Screen.height = height;
			try {
				var fit = Make<CameraUtility>("Camera", c => c.gameObject.AddComponent<Camera>());
				Rect rect = fit.camera.rect;
				Assert.Equal(new[] { x, y, w, h, scale }, new[] { rect.x, rect.y, rect.width, rect.height, fit.resolutionScale }.Select(v => (float)System.Math.Round(v, 4)));

				// GuiScaler maps a rect in 640x960 layout units to pixels: the origin is shifted
				// by the viewport offset (for example 0.0775 * 1136 ≈ 88) and the size is
				// multiplied by the scale.
				Rect gui = new GuiScaler().GetRect(0, 0, 640, 960);
				Assert.Equal(x * width, gui.x, 0);
				Assert.Equal(y * height, gui.y, 0);
				Assert.Equal(640 * scale, gui.width, 0);

				var target = new GameObject("Target");
				// A target at the origin is visible and one at y = 6 is not, but passing (0, 0.2)
				// as the extra argument makes the same y = 6 position count as seen.
				Assert.True(fit.IsSee(target));
				target.transform.position = new Vector3(0f, 6f, 0f);
				Assert.False(fit.IsSee(target));
				Assert.True(fit.IsSee(target, new Vector2(0f, 0.2f)));
			} finally {
				Screen.width = 640;
				Screen.height = 960;
			}
		}
	}
}
