// The host's part of the MainGame scene: builds what the scene file would hold (the _Manager
// object with its set fields, the info board, the buttons and the prefabs). Art is blank
// placeholder sprites and sound is blank clips.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common;
using Common.Enums;
using Library;
using SheneMainGame;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Builds the MainGame scene in code: every root starts inactive, gets its components and
	/// fields, and is switched on only at the end of Build.
	/// </summary>
	public static class MainGameScene
	{
		// 配置(ワールド座標): マップのマスは (列, -行)、パレットは (2n, 2)、ボタンは下の通り
		public static readonly Vector2 START = new Vector2(11f, 0f);
		public static readonly Vector2 PAUSE = new Vector2(11f, -2f);
		public static readonly Vector2 RESUME_OR_NEXT = new Vector2(3f, -4f);
		public static readonly Vector2 RETRY = new Vector2(5f, -4f);
		public static readonly Vector2 EXIT = new Vector2(7f, -4f);

		public static void Register()
		{
			// Build runs when the scene is loaded under this key, the enum's text, so it has to
			// equal the "MainGame" that Program passes to Host.LoadScene.
			Host.RegisterScene(Shenes.MainGame.ToString(), Build);
		}

		private static void Build()
		{
			var roots = new List<GameObject>();

			// Only the map chip and the item selector get a box collider, so they can be clicked;
			// items, actors and shots cannot.
			var chip = Prefab<MapChip>("MapChip", true);
			var item = Prefab<Item>("Item", false);
			var selector = Prefab<ItemSelector>("ItemSelector", true);
			var text = Host.Prefab("Text", selector.transform);
			text.transform.localPosition = new Vector3(0f, -0.7f, -0.5f);
			var ascii = text.AddComponent<Text2DAscii>();
			ascii.targetObj = Animated("Char").GetComponent<SpriteRenderer>();
			ascii.targetObj.spriteSize = new Vector2(0.4f, 0.4f);
			ascii.align = Alignment2D.Align.Center;
			var cursor = Host.Prefab("Cursor", selector.transform);
			cursor.transform.localPosition = new Vector3(0f, 0f, -0.5f);
			cursor.AddComponent<SpriteRenderer>();
			// Each Host.Set string must match a field of that component, as _actorData, _playerObj
			// and _enemyObj match the fields of ActorManager.
			Host.Set(selector, "_text", ascii);
			Host.Set(selector, "_selCursor", cursor);
			var player = Prefab<Player>("Player", false);
			var enemy = Prefab<Enemy>("Enemy", false);
			// The shot prefab belongs to the enemy prefab, so every enemy cloned from it clones
			// this shot in Enemy.Fire.
			Host.Set(enemy, "_shotObj", Prefab<Shot>("Shot", false));

			var manager = Root(roots, Consts.MANAGER_NAME, Vector3.zero);
			var mapMan = manager.AddComponent<MapManager>();
			Host.Set(mapMan, "_stageData", StageFiles("map"));
			Host.Set(mapMan, "_objAnime", chip.gameObject);
			var itemMan = manager.AddComponent<ItemManager>();
			Host.Set(itemMan, "itemSelector", selector);
			Host.Set(itemMan, "_itemObj", item);
			Host.Set(itemMan, "margin", new Vector2(0f, 2f));
			Host.Set(itemMan, "padding", new Vector2(2f, 0f));
			var actorMan = manager.AddComponent<ActorManager>();
			Host.Set(actorMan, "_actorData", StageFiles("actor"));
			Host.Set(actorMan, "_playerObj", player);
			Host.Set(actorMan, "_enemyObj", enemy);
			var soundMan = manager.AddComponent<SoundManager>();
			// Clips gives one blank clip per enum name in declaration order, the order
			// SoundManager indexes with (int)type.
			Host.Set(soundMan, "_sounds", Clips<SoundManager.SoundType>());
			Host.Set(soundMan, "_ses", Clips<SoundManager.SeType>());
			var man = manager.AddComponent<Manager>();

			var board = Root(roots, "InfoBoard", Vector3.zero);
			var infoMan = board.AddComponent<InfoBoardManager>();
			var gameOver = Window(board, "GameOverWindow", MainGameButton.Command.retry, MainGameButton.Command.exit);
			var pause = Window(board, "PauseWindow", MainGameButton.Command.resume, MainGameButton.Command.exit);
			var clear = Window(board, "ClearWindow", MainGameButton.Command.next, MainGameButton.Command.retry, MainGameButton.Command.exit);
			// This order must follow InfoBoardManager.WindowType, because Open picks a window by
			// the enum's value: gameOver 0, pause 1, clear 2.
			Host.Set(infoMan, "_windows", new[] { gameOver, pause, clear });
			man.infoMan = infoMan;

			Button(Root(roots, "StartButton", START), MainGameButton.Command.start);
			Button(Root(roots, "PauseButton", PAUSE), MainGameButton.Command.pause);

			// Roots are switched on in the order Root was called: the manager object first, then
			// the info board, then the start and pause buttons.
			foreach (var root in roots) { root.SetActive(true); }
		}

		// シーンファイルと同じく、フィールドを設定してから Awake させる
		private static GameObject Root(List<GameObject> roots, string name, Vector3 position)
		{
			var obj = new GameObject(name);
			obj.SetActive(false);
			obj.transform.position = position;
			roots.Add(obj);
			return obj;
		}

		/// <summary>
		/// A window that covers the screen in front of the game, with its buttons in front of it.
		/// </summary>
		private static GameObject Window(GameObject board, string name, params MainGameButton.Command[] commands)
		{
			var window = new GameObject(name);
			window.transform.parent = board.transform;
			// The 30 by 30 box around (4.5, -3.5) spans x -10.5 to 19.5 and y -18.5 to 11.5,
			// covering every position set above; its buttons sit at z -6, in front of it.
			window.transform.position = new Vector3(4.5f, -3.5f, -5f);
			window.AddComponent<SpriteRenderer>().spriteSize = new Vector2(30f, 30f);
			window.AddComponent<BoxCollider>().size = new Vector3(30f, 30f, 1f);
			foreach (var command in commands) {
				var button = new GameObject(command + "Button");
				button.transform.parent = window.transform;
				// Retry goes to (5, -4), exit to (7, -4) and any other command to (3, -4), so the
				// clear window's next, retry and exit stand at x 3, 5 and 7.
				Vector2 at = command == MainGameButton.Command.retry ? RETRY : command == MainGameButton.Command.exit ? EXIT : RESUME_OR_NEXT;
				button.transform.position = new Vector3(at.x, at.y, -6f);
				Button(button, command);
			}
			return window;
		}

		private static void Button(GameObject obj, MainGameButton.Command command)
		{
			obj.AddComponent<SpriteRenderer>();
			obj.AddComponent<BoxCollider>();
			var button = obj.AddComponent<MainGameButton>();
			button.audioClip = new AudioClip { name = "button" };
			Host.Set(button, "_command", command);
			Host.Set(button, "_isReuse", true);
		}

		/// <summary>
		/// Actor.Awake reads the AnimatorFrameControler, so every actor prefab needs this set of
		/// components.
		/// </summary>
		private static GameObject Animated(string name)
		{
			var obj = Host.Prefab(name);
			obj.AddComponent<SpriteRenderer>();
			obj.AddComponent<Animator>();
			obj.AddComponent<AnimatorFrameControler>();
			return obj;
		}

		private static T Prefab<T>(string name, bool clickable) where T : Component
		{
			var obj = Animated(name);
			if (clickable) { obj.AddComponent<BoxCollider>(); }
			return obj.AddComponent<T>();
		}

		private static AudioClip[] Clips<T>()
		{
			return Enum.GetNames(typeof(T)).Select(n => new AudioClip { name = n }).ToArray();
		}

		private static TextAsset[] StageFiles(string kind)
		{
			// One file per stage from 0 to Consts.MAX_STAGE_NUM - 1, read from StageData beside
			// the program: kind "actor" and stage 3 give actor_03.csv; a missing file makes
			// File.ReadAllText throw while the scene is built.
			return Enumerable.Range(0, Consts.MAX_STAGE_NUM)
				.Select(i => new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "StageData", kind + "_" + i.ToString("00") + ".csv"))))
				.ToArray();
		}
	}
}
