// Stand-in for iTween: MoveTo, MoveFrom and PunchPosition tween an object's x position over the frames,
// with the keys the game passes (x, time, speed, delay, easeType, loopType none). The script is added to the object it moves.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum LoopType { none }

	string method;
	Hashtable args;
	float from, to, duration, clock;
	bool running;

	public static Hashtable Hash(params object[] args) {
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "to", args); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, "from", args); }
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, "punch", args); }

	static void Launch(GameObject target, string method, Hashtable args) {
		var tween = target.AddComponent<iTween>();
		tween.method = method;
		tween.args = args;
	}

	float Number(string key, float fallback) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback; }

	void Update() {
		clock += Time.deltaTime;
		float delay = Number("delay", 0);
		if (clock < delay) return;
		Vector3 p = transform.position;
		if (!running) {
			// A tween of the same kind already running on the object keeps it; this one gives way.
			if (gameObject.components.Exists(c => c is iTween other && other.running && (other.method == "punch") == (method == "punch"))) { Destroy(this); return; }
			running = true;
			float x = Number("x", p.x);
			from = method == "from" ? x : p.x;
			to = method == "from" ? p.x : x;
			duration = args.ContainsKey("speed") && method == "to" ? Math.Abs(to - from) / Number("speed", 1) : Number("time", 1);
		}
		float t = duration > 0 ? Mathf.Clamp01((clock - delay) / duration) : 1;
		p.x = method == "punch" ? from + to * (float)Math.Sin(t * Math.PI * 4) * (1 - t) : from + (to - from) * Ease(t);
		transform.position = p;
		if (t >= 1) Destroy(this);
	}

	float Ease(float t) {
		switch (args["easeType"] as string) {
		case "easeOutQuad": return 1 - (1 - t) * (1 - t);
		case "easeInOutQuad": return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
		default: return t;
		}
	}
}
