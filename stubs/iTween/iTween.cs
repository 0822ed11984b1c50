// Stand-in for the iTween tweening library (headless): only MoveTo, ScaleTo and Hash as the game
// calls them. Tweens are driven by the engine's player loop (Engine.Frame) and start counting time
// on the first frame after the one they were made in, so they never complete inside the call
// (time 0 completes on the next frame). At the end the exact target is applied and the
// "oncomplete" method is sent by name to "oncompletetarget" (default: the tweened object) with
// GameObject.SendMessage, which reaches private methods and ignores a missing one.
// A tween whose object was destroyed is dropped without a callback.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
	public enum EaseType
	{
		linear,
		easeInOutCubic
	}

	static readonly List<iTween> tweens = new List<iTween>();

	readonly GameObject target;
	readonly bool isScale;
	readonly Vector3 to;
	readonly float time;
	readonly EaseType ease;
	readonly string onComplete;
	readonly GameObject onCompleteTarget;
	readonly object onCompleteParams;
	readonly int bornFrame;
	float passed;
	bool started;
	Vector3 from;

	static iTween()
	{
		Engine.Frame += Update;
		Engine.Resetting += tweens.Clear;
	}

	/// <summary>Builds the argument table from name/value pairs.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Moves the world "position" of target over "time" seconds.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		tweens.Add(new iTween(target, false, args));
	}

	/// <summary>Scales the local "scale" of target over "time" seconds.</summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		tweens.Add(new iTween(target, true, args));
	}

	iTween(GameObject target, bool isScale, Hashtable args)
	{
		// iTween reads its keys without regard to case ("easeType" = "easetype").
		Hashtable a = new Hashtable();
		foreach (DictionaryEntry e in args)
			a[e.Key.ToString().ToLowerInvariant()] = e.Value;

		this.target = target;
		this.isScale = isScale;
		to = (Vector3)a[isScale ? "scale" : "position"];
		time = a["time"] != null ? Convert.ToSingle(a["time"]) : 1f;
		ease = a["easetype"] is EaseType ? (EaseType)a["easetype"] : EaseType.easeInOutCubic;
		onComplete = a["oncomplete"] as string;
		onCompleteTarget = a.ContainsKey("oncompletetarget") ? a["oncompletetarget"] as GameObject : target;
		onCompleteParams = a["oncompleteparams"];
		bornFrame = Time.frameCount;
	}

	static void Update()
	{
		float dt = Time.deltaTime;
		// Tweens made during this frame (in Update, or by a callback below) start on the next one.
		foreach (iTween t in tweens.ToArray())
		{
			if (t.bornFrame >= Time.frameCount || !tweens.Contains(t))
				continue;
			if (t.target == null)
			{
				tweens.Remove(t);
				continue;
			}
			if (t.Advance(dt))
			{
				tweens.Remove(t);
				if (!string.IsNullOrEmpty(t.onComplete) && t.onCompleteTarget != null)
				{
					try
					{
						t.onCompleteTarget.SendMessage(t.onComplete, t.onCompleteParams, SendMessageOptions.DontRequireReceiver);
					}
					catch (Exception e)
					{
						Debug.LogException(e);
					}
				}
			}
		}
	}

	bool Advance(float dt)
	{
		Transform tr = target.transform;
		if (!started)
		{
			started = true;
			from = isScale ? tr.localScale : tr.position;
		}
		passed += dt;
		bool end = passed >= time - 1e-4f; // absorbs float sums of frame times
		Vector3 v = to;
		if (!end)
		{
			float k = Ease(passed / time);
			v = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
		}
		if (isScale)
			tr.localScale = v;
		else
			tr.position = v;
		return end;
	}

	float Ease(float t)
	{
		if (ease == EaseType.linear)
			return t;
		if (t < 0.5f)
			return 4f * t * t * t;
		float u = 2f * t - 2f;
		return 0.5f * u * u * u + 1f;
	}
}
