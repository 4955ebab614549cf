// Stand-in for the outside script iTween: MoveTo and ScaleTo tween a GameObject's world position or
// local scale from where it is to the "x", "y", "z" given (the others stay), over "time" seconds (1 when
// not given) after "delay" seconds, in scaled time, "linear" or "easeInOutExpo"; each ends on its target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Hashtable args;
	bool scale, begun;
	float elapsed, delay, time = 1;
	Vector3 from;

	// Name/value pairs into a Hashtable.
	public static Hashtable Hash(params object[] pairs) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) hash[pairs[i]] = pairs[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Add(target, args, false);
	public static void ScaleTo(GameObject target, Hashtable args) => Add(target, args, true);

	static void Add(GameObject target, Hashtable args, bool scale) {
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.scale = scale;
		if (args.Contains("time")) tween.time = Convert.ToSingle(args["time"]);
		if (args.Contains("delay")) tween.delay = Convert.ToSingle(args["delay"]);
	}

	void Update() {
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun) {
			begun = true;
			from = scale ? transform.localScale : transform.position;
		}
		float t = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1;
		if ((string)args["easeType"] == "easeInOutExpo" && t > 0 && t < 1)
			t = t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2 : 1 - (float)Math.Pow(2, 10 - 20 * t) / 2;
		Vector3 value = new Vector3(Step("x", from.x, t), Step("y", from.y, t), Step("z", from.z, t));
		if (scale) transform.localScale = value;
		else transform.position = value;
		if (elapsed - delay >= time) Destroy(this);
	}

	float Step(string axis, float start, float t) =>
		args.Contains(axis) ? start + (Convert.ToSingle(args[axis]) - start) * t : start;
}
