// Small working replacements of two outside libraries the scripts call: iTween's MoveTo and
// NGUI's TweenScale.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Hashtable args;
	Vector3 start;
	float done;

	public static Hashtable Hash(params object[] pairs) {
		var hash = new Hashtable();
		for (int i = 0; i < pairs.Length; i += 2) hash[pairs[i]] = pairs[i + 1];
		return hash;
	}

	/// <summary>Moves the object to the given x, y and z over "time" seconds; local and world places are one here.</summary>
	public static void MoveTo(GameObject target, Hashtable args) {
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.start = target.transform.position;
	}

	float Get(string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

	void Update() {
		done = Math.Min(1, done + Time.deltaTime / Get("time", 1));
		transform.position = Vector3.Lerp(start, new Vector3(Get("x", start.x), Get("y", start.y), Get("z", start.z)), done);
		if (done == 1) enabled = false;
	}
}

public class TweenScale : MonoBehaviour {
	public Vector3 from, to = Vector3.one;
	public float duration = 1;
	float factor;
	int direction;

	public void PlayForward() => direction = 1;
	public void PlayReverse() => direction = -1;

	void Update() {
		if (direction == 0) return;
		factor = Math.Clamp(factor + direction * Time.deltaTime / duration, 0, 1);
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}
