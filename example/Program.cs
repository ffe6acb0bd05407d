// The start: the host's part and no more. It plays the MainGame scene of the stage given (the
// stage select is not in this project) as the Android player, and feeds it the commands read
// from standard input: click X Y, key escape, wait N, look.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Common;
using Library;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Application.platform = RuntimePlatform.Android;
			GlobalManager.GetInstance().localData.selStage = args.Length > 0 ? int.Parse(args[0]) : 0;
			MainGameScene.Register();
			Host.LoadScene("MainGame");

			string line;
			while (!Host.quitRequested && (line = Console.ReadLine()) != null) {
				string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0 || words[0].StartsWith("#")) { continue; }
				try {
					Run(words);
				} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
					Console.WriteLine("usage: click X Y | key escape | wait N | look");
				}
			}
			return 0;
		}

		private static void Run(string[] words)
		{
			switch (words[0]) {
			case "click":
				var hit = Host.Click(new Vector2(Number(words[1]), Number(words[2])));
				// The click's frame ends, as the engine's does: what it destroyed is gone.
				Host.RunFrame();
				Console.WriteLine("> click " + (hit == null ? "nothing" : hit.name));
				break;
			case "key":
				var key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
				Host.heldKeys.Add(key);
				Host.RunFrame();
				Host.heldKeys.Remove(key);
				break;
			case "wait":
				Host.RunFrames(int.Parse(words[1]));
				break;
			case "look":
				Look();
				break;
			default:
				throw new ArgumentException(words[0]);
			}
		}

		private static float Number(string word)
		{
			return float.Parse(word, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Each active object with a visible renderer: name, position and the frame its sprite shows.
		/// </summary>
		private static void Look()
		{
			var frameField = typeof(AnimatorFrameControler).GetField("_nowFrame", BindingFlags.Instance | BindingFlags.NonPublic);
			Console.WriteLine("> look (" + Application.loadedLevelName + ")");
			foreach (var obj in Host.objects.Where(o => o.renderer != null && o.renderer.enabled)) {
				var anime = obj.GetComponent<AnimatorFrameControler>();
				Console.WriteLine("  " + obj.name + " " + obj.transform.position + (anime == null ? "" : " frame " + frameField.GetValue(anime)));
			}
		}
	}
}
