// Stand-in for iTween, written for this project: Hash, and MoveTo with x, y, z, time and islocal,
// moving the object evenly over that time and ending exactly on the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3 start, end;
	float time, elapsed;
	bool isLocal;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>A new move replaces the one the object is making.</summary>
	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.start = tween.isLocal ? target.transform.localPosition : target.transform.position;
		tween.end = new Vector3(Get(args, "x", tween.start.x), Get(args, "y", tween.start.y), Get(args, "z", tween.start.z));
		tween.time = Get(args, "time", 1);
		tween.elapsed = 0;
		tween.enabled = true;
	}

	static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	void Update() {
		elapsed += Time.deltaTime;
		Vector3 p = elapsed >= time ? end : Vector3.Lerp(start, end, elapsed / time);
		if (isLocal) transform.localPosition = p; else transform.position = p;
		if (elapsed >= time) enabled = false;
	}
}
