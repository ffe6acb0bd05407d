/*
 * Checks the game's small scene behaviours and helpers by building objects, driving Host frames
 * and clicks, and asserting on what changed. Start, Update and queued destruction happen only
 * inside Host.RunFrame, so several tests run a frame before or between their checks. HelperTests
 * needs a frame only for the deferred removal of children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Common.Enums;
using Library;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class BehaviourTests : EngineTest
	{
		/// <summary>
		/// Added after the button's script, it records the position during OnMouseDown, which the
		/// test expects to be the pressed (0.05, 0.95).
		/// </summary>
		private class PressProbe : MonoBehaviour
		{
			public Vector3 pressedAt;
			void OnMouseDown() { pressedAt = transform.position; }
		}

		private static ButtonManager Button(bool reuse, float x)
		{
			var button = Make<ButtonManager>("Button", b => {
				b.gameObject.AddComponent<BoxCollider>();
				b.audioClip = new AudioClip();
				Host.Set(b, "_isReuse", reuse);
			}, x, 1f);
			button.gameObject.AddComponent<PressProbe>();
			return button;
		}

		[Fact]
		public void ButtonPressesWithOffsetSoundAndReuse()
		{
			var reused = Button(true, 0f);
			var once = Button(false, 3f);
			Host.RunFrame();

			Assert.Same(reused.gameObject, Host.Click(new Vector2(0f, 1f)));
			// Compared as two-decimal text, which hides float error in 0.95; the press moved the
			// button +0.05 on x and -0.05 on y.
			Assert.Equal(new Vector3(0.05f, 0.95f, 0f).ToString(), reused.GetComponent<PressProbe>().pressedAt.ToString());
			Assert.Equal(new Vector3(0f, 1f, 0f).ToString(), reused.transform.position.ToString());
			Assert.True(reused.GetComponent<AudioSource>().isPlaying);
			Assert.Same(reused.gameObject, Host.Click(new Vector2(0f, 1f)));

			Assert.Same(once.gameObject, Host.Click(new Vector2(3f, 1f)));
			// The one-use button turned its collider off, and Click skips disabled colliders, so
			// nothing is hit.
			Assert.Null(Host.Click(new Vector2(3f, 1f)));
			once.gameObject.SetActive(false);
			once.gameObject.SetActive(true);
			// Reactivating the object does not turn the collider back on.
			Assert.False(once.collider.enabled);
		}

		[Fact]
		public void TextureBehavioursChangeTheirMaterials()
		{
			var shared = new Material();
			var scroll = Make<TextureScroll>("Scroll", s => {
				s.gameObject.AddComponent<SpriteRenderer>().sharedMaterial = shared;
				s.speed = new Vector2(0.5f, 0.25f);
			});
			var other = Make<SpriteRenderer>("Other", r => r.sharedMaterial = shared);
			Host.RunFrames(2);
			// The expected offset is speed times this time, wrapped into [0, 1) by % 1; the time
			// follows the frame count rather than a fixed number.
			float time = (Time.frameCount - 1) / 60f;
			Assert.Equal(time * 0.5f % 1, scroll.renderer.material.mainTextureOffset.x, 5);
			Assert.Equal(time * 0.25f % 1, scroll.renderer.material.mainTextureOffset.y, 5);
			// This renderer shares the material yet keeps a zero offset, which shows the scroll
			// changed its own copy.
			Assert.Equal(Vector2.zero, other.sharedMaterial.mainTextureOffset);

			var textures = new Texture[] { new Texture2D(1, 1), new Texture2D(2, 2) };
			var changer = Make<TextureChanger>("Changer", c => { c.gameObject.AddComponent<SpriteRenderer>(); c.Textures = textures; });
			changer.ChangeTexture(1);
			Assert.Same(textures[1], changer.renderer.material.mainTexture);

			var tint = new Color(1f, 0f, 0f, 1f);
			Make<TextureExtention>("Tint", t => { t.gameObject.AddComponent<SpriteRenderer>().sharedMaterial = shared; t.color = tint; });
			// Unlike the scroll, the tint reaches the other renderer, so it changes the shared
			// material, and it does so with no frame run.
			Assert.Equal(tint, other.sharedMaterial.color);
		}

		[Fact]
		public void TransformFollowersAndLocks()
		{
			var target = new GameObject("Target");
			target.transform.position = new Vector3(2f, 2f, 0f);
			var follower = Make<TargetCamera>("Camera", c => c.target = target, 0f, -1f);
			var locked = Make<TransformLock>("Locked", l => { Host.Set(l, "lockPosX", true); Host.Set(l, "lockScaleY", true); }, 5f, 5f);
			Host.RunFrame();

			target.transform.AddPosX(3f);
			locked.transform.Set2D(9f, 9f);
			locked.transform.SetScaleY(4f);
			locked.transform.SetScaleX(2f);
			Host.RunFrame();
			// The follower moved 3 on x along with the target, from (0, -1) to (3, -1), keeping
			// its y.
			Assert.Equal(new Vector2(3f, -1f), (Vector2)follower.transform.position);
			// With x locked, the move to (9, 9) keeps x at 5; with scale y locked, y stays 1 while
			// the unlocked x takes 2.
			Assert.Equal(new Vector2(5f, 9f), (Vector2)locked.transform.position);
			Assert.Equal(new Vector2(2f, 1f), (Vector2)locked.transform.localScale);
		}

		[Fact]
		public void RotaterSwingsInsideItsQuadrant()
		{
			var rotater = new Rotater(2);
			Assert.Equal(90f, rotater.GetDegree());
			for (int i = 0; i < 91; ++i) { rotater.Update(); }
			// 179, not 181: the angle turned back at 180 instead of leaving its quadrant.
			Assert.Equal(89f + 90f, rotater.GetDegree());
			rotater.SetQuadrant(1, 10f);
			Assert.Equal(10f, rotater.GetDegree());
			Assert.Equal(-90f, new Rotater(4).GetDegree());
		}

		private class OneOnly : SingletonMonoBehaviour<OneOnly> {}

		[Fact]
		public void ParticlesAndDuplicateSingletonsGo()
		{
			var particles = Make<ParticleDestroyer>("Particles", p => p.gameObject.AddComponent<ParticleSystem>().duration = 0.25f);
			var first = Make<OneOnly>("First");
			var second = Make<OneOnly>("Second");
			// At the 60 frames a second the scroll test assumes, 0.25 s is 15 frames, which falls
			// between the checks after 10 and 20 frames.
			Host.RunFrames(10);
			// Assert.Null checks only the reference, which stays non-null after destruction, so ==
			// is used.
			Assert.False(particles.gameObject == null);
			Host.RunFrames(10);
			Assert.True(particles.gameObject == null);

			Assert.Same(first, OneOnly.Instance);
			// The duplicate loses only its OneOnly component; its GameObject stays.
			Assert.True(second.GetComponent<OneOnly>() == null);
			Assert.NotNull(GameObject.Find("Second"));
		}

		[Fact]
		public void TimerLabelsItselfWithTheCaller()
		{
			var timer = Make<DI>("Timer");
			timer.TimeStart();
			Assert.Matches(@"\[call:Tests\.BehaviourTests\.TimerLabelsItselfWithTheCaller\][0-9.E-]+ sec", Capture(timer.TimeEnd));
		}
	}

	public class HelperTests : EngineTest
	{
		[Fact]
		public void UtilityHelpers()
		{
			// Digits count from the right: index 1 of 4721 is the tens digit 2, and a place past
			// the number gives 0.
			Assert.Equal(2, Utility.GetDigit("4721", 1));
			Assert.Equal(0, Utility.GetDigit(5, 3));
			// Cuts toward zero: -1.239 gives -1.23, not -1.24.
			Assert.Equal(1.23f, Utility.GetRowndDown(1.239f, 2), 4);
			Assert.Equal(-1.23f, Utility.GetRowndDown(-1.239f, 2), 4);
			// Both results fit floor(degree / 90): 1.5 gives 1 and -0.5 gives -1.
			Assert.Equal(1, Utility.GetQuadrant(135f));
			Assert.Equal(-1, Utility.GetQuadrant(-45f));
			Assert.Equal(16, Utility.GetEnumLength<ItemTypes>());
			Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Utility.GetRandomIntArray(5).OrderBy(i => i));

			int a = 1, b = 2;
			Utility.Swap(ref a, ref b);
			Assert.Equal((2, 1), (a, b));

			Assert.True(Utility.IsArea(Vector2.zero, Vector2.zero, Vector2.one));
			Assert.True(Utility.IsArea(Vector2.zero, new Vector2(0.5f, -0.5f), Vector2.one));
			Assert.False(Utility.IsArea(Vector2.zero, new Vector2(0f, -2.5f), Vector2.one));

			Host.heldKeys.Add(KeyCode.Escape);
			Assert.False(Utility.IsAndroidEscape());
			Application.platform = RuntimePlatform.Android;
			Assert.True(Utility.IsAndroidEscape());
			Host.heldKeys.Clear();
			Assert.False(Utility.IsAndroidEscape());

			Screen.height = 1136;
			Assert.True(Utility.IsIphone5());
			Screen.height = 960;
			Assert.False(Utility.IsIphone5());
		}

		[Fact]
		public void StringAndTransformExtensions()
		{
			Assert.Equal("12", "12345".Left(2));
			Assert.Equal("45", "12345".Right(2));
			Assert.Equal("23", "12345".Mid(1, 2));
			// Back skips 1 character from the end and takes the 2 before it.
			Assert.Equal("34", "12345".Back(1, 2));
			Assert.Throws<ArgumentOutOfRangeException>(() => "12".Left(3));

			var parent = new GameObject("Parent").transform;
			var child = new GameObject("Child").transform;
			parent.Set2D(1f, 1f);
			child.Set2D(new Vector2(3f, 4f));
			child.parent = parent;
			// Parenting keeps the world position (3, 4), so the local position is (3, 4) minus the
			// parent's (1, 1).
			Assert.Equal(new Vector2(2f, 3f), (Vector2)child.localPosition);
			parent.AddPosY(1f);
			Assert.True(child.Equal2D(new Vector2(3f, 5f)));
			Assert.True(child.IsCollision2D(new Vector2(3.5f, 5.5f), new Vector2(0.5f, 0.5f)));
			// An offset of 0.5 with size 0.5 still hits; 0.6 on x misses.
			Assert.False(child.IsCollision2D(new Vector2(3.6f, 5f), new Vector2(0.5f, 0.5f)));

			child.Set2DSize(2f);
			child.MultiScaleX(3f);
			Assert.Equal(new Vector3(6f, 2f, 1f).ToString(), child.localScale.ToString());
			Assert.Equal(6f, child.GetComponent<Transform>().gameObject.AddComponent<SpriteRenderer>().GetWidth());

			child.SetEulerZ(90f);
			Assert.Equal(90f, child.localEulerAngles.z, 3);
			child.SetRotX(0.5f);
			// SetRotX writes the quaternion's x component, not an angle.
			Assert.Equal(0.5f, child.localRotation.x);

			var camera = new GameObject("Camera").AddComponent<Camera>();
			Assert.False(child.IsFrameOut(camera, 0f));
			child.SetPosX(20f);
			Assert.True(child.IsFrameOut(camera, 0f));

			parent.DeleteChildren();
			// Destroy waits for the end of a frame, so the child still counts until RunFrame.
			Assert.Equal(1, parent.childCount);
			Host.RunFrame();
			Assert.Equal(0, parent.childCount);
		}

		[Fact]
		public void EncryptRoundTripNeedsThePassword()
		{
			string secret = Encrypt.EncryptString("クリア 12", "password");
			Assert.NotEqual("クリア 12", secret);
			Assert.Equal(secret, Encrypt.EncryptString("クリア 12", "password"));
			Assert.Equal("クリア 12", Encrypt.DecryptString(secret, "password"));
			// ThrowsAny also accepts subclasses of CryptographicException.
			Assert.ThrowsAny<CryptographicException>(() => Encrypt.DecryptString(secret, "wrong"));
		}

		private class Step : SequenceBase
		{
			private readonly List<string> _log;
			private readonly string _name;
			public Step(List<string> log, string name) { _log = log; _name = name; }
			public override void Init() { base.Init(); _log.Add(_name + ".Init"); }
			public override void Update() { _log.Add(_name + ".Update"); }
			public override void Exit() { _log.Add(_name + ".Exit"); }
		}

		[Fact]
		public void SequenceManagerExitsThenInitsTheNextStep()
		{
			var log = new List<string>();
			var manager = new SequenceManager(new Step(log, "A"));
			manager.Update();
			manager.SetNextSeq(new Step(log, "B"));
			manager.Update();
			manager.Update();
			// A gets one more Update after SetNextSeq, then exits before B inits and updates.
			Assert.Equal(new[] { "A.Init", "A.Update", "A.Update", "A.Exit", "B.Init", "B.Update" }, log);
			Assert.Equal(typeof(Step), manager.preSeq);
		}
	}
}
