// Stand-in for iTween, a tweening asset: a move ends at once where it would end; a punch ends
// where it starts, so the scale is left as it is.
using System.Collections;
using UnityEngine;

public static class iTween
{
	public enum EaseType { easeInBack, easeOutBack }
	public enum LoopType { none }

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		var p = target.transform.position;
		target.transform.position = new Vector3(Axis(args, "x", p.x), Axis(args, "y", p.y), Axis(args, "z", p.z));
	}

	static float Axis(Hashtable args, string key, float current) => args.ContainsKey(key) ? (float)args[key] : current;

	public static void PunchScale(GameObject target, Hashtable args) { }
}
