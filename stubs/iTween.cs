// Stand-in for the iTween tween plug-in: MoveTo in its Hashtable form ("position", "time",
// "oncomplete"), moving linearly over Time, and Stop, Pause and Resume of every tween.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private static readonly List<iTween> _tweens = new List<iTween>();

	private Vector3 _from;
	private Vector3 _to;
	private float _time;
	private float _elapsed;
	private string _onComplete;
	private bool _isPaused;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) { table[args[i]] = args[i + 1]; }
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween._from = target.transform.position;
		tween._to = (Vector3)args["position"];
		tween._time = Convert.ToSingle(args["time"]);
		tween._onComplete = args["oncomplete"] as string;
		_tweens.Add(tween);
	}

	// 止めたところに置いたままにする
	public static void Stop()
	{
		foreach (var tween in _tweens) {
			tween.enabled = false;
			Destroy(tween);
		}
		_tweens.Clear();
	}

	public static void Pause()
	{
		foreach (var tween in _tweens) { tween._isPaused = true; }
	}

	public static void Resume()
	{
		foreach (var tween in _tweens) { tween._isPaused = false; }
	}

	private void Update()
	{
		if (_isPaused) { return; }
		_elapsed += Time.deltaTime;
		if (_elapsed < _time) {
			// Moves linearly, unlike iTween, whose MoveTo eases with easeOutExpo when no easetype
			// is given.
			transform.position = Vector3.Lerp(_from, _to, _elapsed / _time);
			return;
		}
		transform.position = _to;
		_tweens.Remove(this);
		enabled = false;
		Destroy(this);
		if (_onComplete != null) { gameObject.SendMessage(_onComplete); }
	}
}
