/*
 * Awake adds two audio sources, one for music and one for effects, so an effect never replaces the
 * music clip. Clips are picked by the enum's value from arrays in enum order. Every play goes
 * through _man's sound check, so nothing may be played before Start has set _man.
 */
using UnityEngine;
using Library;

namespace SheneMainGame
{
	/// <summary>
	/// メインゲームの音楽と効果音。保存された設定で音が切られている間は何も鳴らさない
	/// </summary>
	public class SoundManager : MonoBehaviour {

		public enum SoundType {

			mainGame,
			gameover,
			clear,
		}

		public enum SeType {

			select,
			dontSet,
			set,
			unset,
			move,
		}

		/// <summary>
		/// SoundType の順に1つずつ
		/// </summary>
		[SerializeField]
		AudioClip[] _sounds;
		/// <summary>
		/// SeType の順に1つずつ
		/// </summary>
		[SerializeField]
		AudioClip[] _ses;

		AudioSource _soundSource;
		AudioSource _seSource;
		Manager _man;

		/// <summary>
		/// 音楽をループで鳴らす
		/// </summary>
		public void PlaySound(SoundType type) {

			Play(type, true);
		}

		/// <summary>
		/// ループの代わりに音楽を1回だけ鳴らす
		/// </summary>
		public void PlaySoundOneShot(SoundType type) {

			Play(type, false);
		}

		/// <summary>
		/// 効果音を音楽に重ねて鳴らす
		/// </summary>
		public void PlayOnShot(SeType type) {

			if(!_man.IsSoundEnable())
				return;

			// PlayOneShot on the separate effect source layers the effect over the music without
			// changing its clip or loop.
			_seSource.PlayOneShot(_ses[(int)type]);
		}

		void Play(SoundType type, bool loop) {

			if(!_man.IsSoundEnable())
				return;

			_soundSource.clip = _sounds[(int)type];
			_soundSource.loop = loop;
			_soundSource.Play();
		}

		void Awake() {

			_soundSource = gameObject.AddComponent<AudioSource>();
			_seSource = gameObject.AddComponent<AudioSource>();
		}

		// Use this for initialization
		void Start ()
		{
			_man = Manager.GetManager();
		}
	}
}
