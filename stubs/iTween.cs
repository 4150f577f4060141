// Stand-in for the iTween tweening library: MoveTo, ScaleTo, RotateTo (about z) and FadeTo (a
// tk2dSprite's alpha) change their object evenly over game time and reach the end value exactly
// at the end of it (time 0: at once). Like iTween, each tween is a component on its object, so it
// stops when that object is destroyed. An identical call while the same tween runs leaves that
// one running; another call of the same kind replaces it.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Vector3 from, to;
	float time;
	double begin;

	/// <summary>iTween warms itself up here; this stand-in has nothing to prepare.</summary>
	public static void Init(GameObject target) { }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Tween(target, "move", target.transform.position, (Vector3)args["position"], (float)args["time"]);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Tween(target, "scale", target.transform.localScale, scale, time);
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		Tween(target, "rotate", target.transform.rotation.eulerAngles, rotation, time);
	}

	public static void FadeTo(GameObject target, float alpha, float time)
	{
		Tween(target, "fade", new Vector3(target.GetComponent<tk2dSprite>().alpha, 0, 0), new Vector3(alpha, 0, 0), time);
	}

	static void Tween(GameObject target, string kind, Vector3 from, Vector3 to, float time)
	{
		iTween tween = target.components.OfType<iTween>().FirstOrDefault(t => t.kind == kind);
		if (tween != null && tween.enabled && tween.to.Equals(to) && tween.time == time) return;
		if (tween == null) tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.time = time;
		// The frame of the call counts as the tween's first step.
		tween.begin = Engine.time - Engine.deltaTime;
		tween.enabled = true;
		if (time <= 0) tween.Update();
	}

	void Update()
	{
		float t = time <= 0 ? 1 : (float)Math.Min(1, (Engine.time - begin) / time + 1e-6);
		Vector3 v = t >= 1 ? to : from + (to - from) * t;
		if (kind == "move") transform.position = v;
		if (kind == "scale") transform.localScale = v;
		if (kind == "fade") GetComponent<tk2dSprite>().alpha = v.x;
		if (kind == "rotate")
		{
			float turn = ((to.z - from.z) % 360 + 540) % 360 - 180;
			transform.rotation = Quaternion.AngleAxis(from.z + turn * t, Vector3.forward);
		}
		if (t >= 1) enabled = false;
	}
}
