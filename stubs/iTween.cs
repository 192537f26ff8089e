// Replacement for the iTween library's MoveTo, written from its callers: moves an object in straight
// legs to a target or along a path, at a speed or over a time, and removes itself on arrival.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3[] path;
	int leg;
	float speed, time;

	// Keys are read whatever their case; easetype is always linear.
	public static void MoveTo(GameObject target, Hashtable args) {
		var a = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in args) a[(string)e.Key] = e.Value;
		var from = target.transform.position;
		// A new move replaces one already on the object.
		var move = target.GetComponent<iTween>();
		if (move == null || move.dying) move = target.AddComponent<iTween>();
		move.path = a.ContainsKey("path") ? (Vector3[])a["path"]
			: new[] { new Vector3(Number(a, "x", from.x), Number(a, "y", from.y), Number(a, "z", from.z)) };
		move.leg = 0;
		move.speed = Number(a, "speed", 0);
		move.time = Number(a, "time", 0);
	}

	static float Number(Dictionary<string, object> a, string key, float otherwise) {
		return a.ContainsKey(key) ? Convert.ToSingle(a[key]) : otherwise;
	}

	void Update() {
		// A move over a time takes it from where the object is when the move begins.
		if (speed == 0) {
			var from = transform.position;
			foreach (var p in path) { speed += (p - from).magnitude; from = p; }
			speed /= time;
		}
		float step = speed * Time.deltaTime;
		while (leg < path.Length) {
			var here = transform.position;
			float left = (path[leg] - here).magnitude;
			if (left > step) {
				transform.position = here + (path[leg] - here) * (step / left);
				return;
			}
			step -= left;
			transform.position = path[leg++];
		}
		Destroy(this);
	}
}
