// Plain stand-in for the iTween library (not iTween itself): Hash and MoveTo with the keys the game's
// scripts pass ("position", "time", "islocal"); the object moves there evenly over the time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Vector3 from, to;
	private float duration, startTime;
	private bool isLocal;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.isLocal = args["islocal"] is bool local && local;
		tween.from = tween.isLocal ? target.transform.localPosition : target.transform.position;
		tween.to = (Vector3)args["position"];
		tween.duration = Convert.ToSingle(args["time"]);
		tween.startTime = Time.time;
		tween.enabled = true;
	}

	void Update()
	{
		float t = duration > 0 ? (Time.time - startTime) / duration : 1f;
		if (isLocal)
			transform.localPosition = Vector3.Lerp(from, to, t);
		else
			transform.position = Vector3.Lerp(from, to, t);
		enabled = t < 1;
	}
}
