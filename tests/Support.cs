using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Common;
using Library;
using UnityEngine;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Each test starts in an empty scene of the stand-in engine.
	/// </summary>
	public abstract class EngineTest
	{
		protected EngineTest()
		{
			Application.platform = RuntimePlatform.LinuxPlayer;
			Host.heldKeys.Clear();
			Host.LoadScene("Empty");
		}

		/// <summary>
		/// Standard output written while the action runs.
		/// </summary>
		protected static string Capture(Action action)
		{
			var old = Console.Out;
			var writer = new StringWriter();
			Console.SetOut(writer);
			try { action(); } finally { Console.SetOut(old); }
			return writer.ToString();
		}

		/// <summary>
		/// Runs frames until the condition holds, with real time for downloads.
		/// </summary>
		protected static void RunUntil(Func<bool> condition)
		{
			for (int i = 0; i < 500 && !condition(); ++i) {
				Host.RunFrame();
				Thread.Sleep(10);
			}
			Assert.True(condition());
		}

		// 非アクティブで作り、フィールドを設定してからアクティブにする(シーンファイルと同じ順)
		protected static T Make<T>(string name, Action<T> setup = null, float x = 0f, float y = 0f) where T : Component
		{
			var obj = new GameObject(name);
			obj.SetActive(false);
			obj.transform.position = new Vector3(x, y, 0f);
			var component = obj.AddComponent<T>();
			setup?.Invoke(component);
			obj.SetActive(true);
			return component;
		}

		/// <summary>
		/// A sprite prefab with an animator frame controller, as the digit and character sprites are.
		/// </summary>
		protected static SpriteRenderer SpritePrefab(int frames)
		{
			var prefab = Host.Prefab("Sprite");
			var sprite = prefab.AddComponent<SpriteRenderer>();
			prefab.AddComponent<Animator>();
			Host.Set(prefab.AddComponent<AnimatorFrameControler>(), "allFrameNum", frames);
			return sprite;
		}
	}

	/// <summary>
	/// A manager for scenes with no steps of their own, named as the game finds it.
	/// </summary>
	public class TestManager : MyManager
	{
		private class IdleSeq : SequenceBase {}

		protected override void Awake()
		{
			base.Awake();
			_seqMan = new SequenceManager(new IdleSeq());
		}

		public static TestManager Create()
		{
			return new GameObject(Consts.MANAGER_NAME).AddComponent<TestManager>();
		}
	}

	/// <summary>
	/// A local HTTP server answering fixed paths, on a free loopback port.
	/// </summary>
	public sealed class LocalServer : IDisposable
	{
		private readonly HttpListener _listener = new HttpListener();

		public string root { get; private set; }

		public LocalServer(params (string path, byte[] body)[] files)
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			root = "http://127.0.0.1:" + port + "/";
			_listener.Prefixes.Add(root);
			_listener.Start();
			new Thread(() => {
				while (_listener.IsListening) {
					HttpListenerContext context;
					try { context = _listener.GetContext(); } catch { return; }
					var file = Array.Find(files, f => "/" + f.path == context.Request.Url.AbsolutePath);
					context.Response.StatusCode = file.body == null ? 404 : 200;
					if (file.body != null) { context.Response.OutputStream.Write(file.body, 0, file.body.Length); }
					context.Response.Close();
				}
			}) { IsBackground = true }.Start();
		}

		public static byte[] Text(string text) { return Encoding.UTF8.GetBytes(text); }

		public void Dispose() { _listener.Close(); }
	}
}
