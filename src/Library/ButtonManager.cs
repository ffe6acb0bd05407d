/*
 * Gives a Unity object press feedback. On mouse down it shifts the object from its rest position,
 * plays an optional clip and disables its colliders. On mouse up or re-enable it returns to rest,
 * and turns the colliders back on only if _isReuse is set.
 */
using UnityEngine;

namespace Library
{
	public class ButtonManager : MonoBehaviour
	{
		private Vector3 _defPos ;
		private AudioSource _audioSource ;
		[SerializeField]
		private bool _isReuse = false ;
		public float offsetX = 0.05f ;
		public float offsetY = -0.05f ;
		public AudioClip audioClip ;
		/// <summary>
		/// Use this to move the button; setting transform directly is undone on the next release or
		/// enable.
		/// </summary>
		public void SetNewPosition(Vector3 pos)
		{
			_defPos = pos ;
			transform.position = pos ;
		}
		private void PlaySE()
		{
			if( _audioSource == null || audioClip == null )
			{
				return ;
			}
			_audioSource.clip = audioClip ;
			_audioSource.Play() ;
		}
		protected void Reuse()
		{
			if( collider != null )
			{
				collider.enabled = true ;
			}
			if( collider2D != null )
			{
				collider2D.enabled = true ;
			}
		}
		protected virtual void Awake()
		{
			if( audioClip != null )
			{
				// The source is added only if a clip is set at Awake, so a clip assigned later
				// never plays.
				_audioSource = gameObject.AddComponent<AudioSource>() ;
			}
			_defPos = transform.position ;
		}
		protected virtual void Start()
		{
		}
		protected virtual void Update()
		{
		}
		protected virtual void OnMouseDown()
		{
			Vector3 pressedPos = _defPos ;
			// With the default offsets, a button resting at (1, 2) sits at (1.05, 1.95) while
			// held.
			pressedPos.x += offsetX ;
			pressedPos.y += offsetY ;
			transform.position = pressedPos ;
			PlaySE() ;
			if( collider != null )
			{
				collider.enabled = false ;
			}
			if( collider2D != null )
			{
				collider2D.enabled = false ;
			}
		}
		protected virtual void OnMouseUp()
		{
			transform.position = _defPos ;
			if( _isReuse )
			{
				Reuse() ;
			}
		}
		protected virtual void OnEnable()
		{
			transform.position = _defPos ;
			if( _isReuse )
			{
				Reuse() ;
			}
		}
	}
}
