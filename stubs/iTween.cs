// Stand-in for iTween: MoveTo, ScaleTo and RotateTo by a Hashtable of "x", "y", "z", "time",
// "easetype" and "looptype". Each tween is a component on the object it moves, so disabling it
// pauses it; an axis not named keeps its value, time defaults to 0.5 s and every ease is linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }
	public enum EaseType { linear, easeOutBounce }

	string kind;
	Vector3 from, to;
	float time, elapsed;
	LoopType loop;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, args, "move", target.transform.position); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, args, "scale", target.transform.localScale); }
	public static void RotateTo(GameObject target, Hashtable args) { Add(target, args, "rotate", target.transform.eulerAngles); }

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>())
		{
			t.enabled = false;
			Destroy(t);
		}
	}

	static void Add(GameObject target, Hashtable args, string kind, Vector3 from)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.from = from;
		t.to = new Vector3(Axis(args, "x", from.x), Axis(args, "y", from.y), Axis(args, "z", from.z));
		t.time = Axis(args, "time", 0.5f);
		t.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
	}

	static float Axis(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float k = elapsed / time;
		if (loop == LoopType.loop)
			k %= 1;
		else if (loop == LoopType.pingPong)
			k = 1 - Math.Abs(k % 2 - 1);
		else
			k = Math.Min(k, 1);
		Vector3 v = Vector3.Lerp(from, to, k);
		if (kind == "move")
			transform.position = v;
		else if (kind == "scale")
			transform.localScale = v;
		else
			transform.eulerAngles = v;
		if (loop == LoopType.none && k >= 1)
			Destroy(this);
	}
}
