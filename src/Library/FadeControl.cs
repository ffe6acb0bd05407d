using UnityEngine;

namespace Library {
	/// <summary>
	/// Fades a full-screen colour from one colour to another over some seconds of Time, drawn in
	/// OnGUI over the whole screen.
	/// </summary>
	public class FadeControl : MonoBehaviour {
		private Color		_from;
		private Color		_to;
		private Color		_color;
		private float		_sec;
		private float		_startTime;
		private bool		_isActive;

		public void fade(float sec, Color from, Color to){
			_sec = sec;
			_from = from;
			_to = to;
			_color = from;
			_startTime = Time.time;
			_isActive = true;
		}

		// 目的の色に着くまで true
		public bool isActive(){
			return _isActive;
		}

		private void Update(){
			if(!_isActive){		return;		}
			float	rate = (_sec <= 0) ? 1f : (Time.time - _startTime) / _sec;
			if(rate >= 1f){
				rate = 1f;
				_isActive = false;
			}
			_color = Color.Lerp(_from, _to, rate);
		}

		private void OnGUI(){
			if(_color.a <= 0){		return;		}
			GUI.color = _color;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
		}
	}
}
