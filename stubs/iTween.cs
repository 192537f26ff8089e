// Replacement for the iTween library's MoveTo, written from its callers: moves an object in straight
// legs to a target or along a path, at a speed or over a time, and removes itself on arrival.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3[] path;
	int leg;
	float speed;

	// Keys are read whatever their case; easetype is always linear.
	public static void MoveTo(GameObject target, Hashtable args) {
		var a = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in args) a[(string)e.Key] = e.Value;
		var from = target.transform.position;
		var path = a.ContainsKey("path") ? (Vector3[])a["path"]
			: new[] { new Vector3(Number(a, "x", from.x), Number(a, "y", from.y), Number(a, "z", from.z)) };
		float length = 0;
		foreach (var p in path) { length += (p - from).magnitude; from = p; }

		// A new move replaces one already on the object.
		var move = target.GetComponent<iTween>();
		if (move == null || move.dying) move = target.AddComponent<iTween>();
		move.path = path;
		move.leg = 0;
		move.speed = a.ContainsKey("speed") ? Number(a, "speed", 0) : length / Number(a, "time", 0);
	}

	static float Number(Dictionary<string, object> a, string key, float otherwise) {
		return a.ContainsKey(key) ? Convert.ToSingle(a[key]) : otherwise;
	}

	void Update() {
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
