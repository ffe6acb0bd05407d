// Stand-in for the Unity engine (not the engine): time, screen, input, log, application, GUI,
// WWW and Social, with only the members that the game's scripts call. The host (Host.cs) sets
// what a device would: screen size, held keys, platform.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute {}

	public enum KeyCode { None, Escape }

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public enum SystemLanguage { English, Japanese, Unknown }

	public static class Time
	{
		private static readonly System.Diagnostics.Stopwatch _clock = System.Diagnostics.Stopwatch.StartNew();

		// 1フレーム 1/60 秒の固定
		public const float deltaTime = 1f / 60f;
		public static int frameCount { get; internal set; }
		/// <summary>
		/// Time.time is frameCount / 60 in this stub, so it moves only when frames run and jumps by
		/// exactly 1/60 per frame. In Unity it follows the game clock.
		/// </summary>
		public static float time { get { return frameCount / 60f; } }
		public static float realtimeSinceStartup { get { return (float)_clock.Elapsed.TotalSeconds; } }
	}

	public static class Screen
	{
		public static int width { get; set; } = 640;
		public static int height { get; set; } = 960;
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Host.heldKeys.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static string loadedLevelName { get; internal set; } = string.Empty;

		/// <summary>
		/// This stub takes the folder from an environment variable, or else a folder under the
		/// current directory, and creates that folder when it is read. In Unity the path is fixed
		/// by the platform.
		/// </summary>
		public static string persistentDataPath { get { return Folder("UNITY_PERSISTENT_DATA_PATH", "PersistentData"); } }
		public static string temporaryCachePath { get { return Folder("UNITY_TEMPORARY_CACHE_PATH", "TemporaryCache"); } }

		private static string Folder(string variable, string name)
		{
			string path = Environment.GetEnvironmentVariable(variable);
			if (string.IsNullOrEmpty(path)) {
				path = Path.Combine(Directory.GetCurrentDirectory(), name);
			}
			Directory.CreateDirectory(path);
			return path;
		}

		// ブラウザは無いので、開くアドレスを表示する
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		public static void LoadLevel(string name) { Host.pendingLevel = name; }

		public static void Quit() { Host.quitRequested = true; }

		public static void CaptureScreenshot(string filename) { Host.pendingScreenshot = filename; }
	}

	/// <summary>
	/// Takes the drawing calls and draws nothing.
	/// </summary>
	public static class GUI
	{
		public static Color color { get; set; } = Color.white;

		/// <summary>
		/// This stub ignores the image and the rectangle and draws nothing. In Unity, a call made
		/// during OnGUI draws the texture on screen.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) {}
	}

	/// <summary>
	/// A real HTTP GET of its address; a coroutine that yields it waits until it is done.
	/// </summary>
	public class WWW
	{
		private static readonly HttpClient _client = new HttpClient();
		private readonly Task _task;
		private byte[] _bytes = new byte[0];

		public string url { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return _task.IsCompleted; } }
		public string text { get { return Encoding.UTF8.GetString(_bytes); } }

		public Texture2D texture {
			get {
				var texture = new Texture2D(2, 2);
				texture.LoadImage(_bytes);
				return texture;
			}
		}

		public WWW(string url)
		{
			this.url = url;
			_task = Load();
		}

		private async Task Load()
		{
			try {
				using (var response = await _client.GetAsync(url)) {
					if (!response.IsSuccessStatusCode) {
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
						return;
					}
					_bytes = await response.Content.ReadAsByteArrayAsync();
				}
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}

	/// <summary>
	/// Sign-in and leaderboard stand-in: signs a local user in at the frame's end and keeps the
	/// reported scores on this machine.
	/// </summary>
	public static class Social
	{
		private static readonly List<string> _scores = new List<string>();

		public static LocalUser localUser { get; } = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			_scores.Add(board + ": " + score);
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("Leaderboard (" + _scores.Count + ")");
			foreach (var score in _scores) { Console.WriteLine("  " + score); }
		}
	}

	public class LocalUser
	{
		public bool authenticated { get; private set; }
		public string userName { get { return Environment.UserName; } }
		public string id { get { return "local"; } }
		public bool underage { get { return false; } }
		public string state { get { return authenticated ? "Online" : "Offline"; } }

		// 端末と同じく、サインインはこのフレームの終わりに済む
		public void Authenticate(Action<bool> callback)
		{
			Host.pendingSignIn = () => {
				authenticated = true;
				callback(true);
			};
		}
	}
}
