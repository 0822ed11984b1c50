// Stand-in for the LeanTween tweening library (headless): only the calls the game makes.
// Tweens live in one list driven by the engine's player loop (Engine.Frame). A tween starts
// counting time on the first frame after the one it was made in, so no callback ever runs inside
// the call that made it (delayedCall(0) fires on the next frame). After its delay a tween takes
// its start value, applies eased values each frame and the exact target at the end, then calls
// its onComplete once. A tween whose GameObject was destroyed is dropped without a callback.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType
{
	linear,
	easeInQuad,
	easeInOutQuad,
	easeInQuint,
	easeOutBack
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static int lastId;

	static LeanTween()
	{
		Engine.Frame += Update;
		Engine.Resetting += Reset;
	}

	public static LTDescr delayedCall(float delay, Action callback)
	{
		LTDescr d = Add(LTDescr.Kind.Call, null, delay);
		d.setOnComplete(callback);
		return d;
	}

	/// <summary>Moves along a bezier path (points in groups of 4: start, end control, start control, end).</summary>
	public static LTDescr move(GameObject gameObject, Vector3[] path, float time)
	{
		LTDescr d = Add(LTDescr.Kind.MovePath, gameObject, time);
		d.path = new LTBezierPath(path);
		return d;
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		LTDescr d = Add(LTDescr.Kind.Move, gameObject, time);
		d.toVector = to;
		return d;
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		LTDescr d = Add(LTDescr.Kind.MoveLocal, gameObject, time);
		d.toVector = to;
		return d;
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		LTDescr d = Add(LTDescr.Kind.Scale, gameObject, time);
		d.toVector = to;
		return d;
	}

	/// <summary>Tweens the colour of the UI Graphic (Image, Text, ...) on the RectTransform's object.</summary>
	public static LTDescr color(RectTransform rectTrans, Color to, float time)
	{
		LTDescr d = Add(LTDescr.Kind.Color, rectTrans.gameObject, time);
		d.toColor = to;
		return d;
	}

	/// <summary>Ends the tween with that id without its callback, if it is still running.</summary>
	public static void cancel(int uniqueId)
	{
		LTDescr d = tweens.Find(t => t.id == uniqueId);
		if (d != null)
			Finish(d);
	}

	/// <summary>Pauses the tweens alive now; tweens made later run normally.</summary>
	public static void pauseAll()
	{
		foreach (LTDescr d in tweens)
			d.paused = true;
	}

	public static void resumeAll()
	{
		foreach (LTDescr d in tweens)
			d.paused = false;
	}

	static LTDescr Add(LTDescr.Kind kind, GameObject target, float time)
	{
		LTDescr d = new LTDescr(kind, target, time, Time.frameCount);
		d.id = ++lastId;
		tweens.Add(d);
		return d;
	}

	static void Update()
	{
		float dt = Time.deltaTime;
		// Tweens made during this frame (in Update, or by a callback below) start on the next one.
		foreach (LTDescr d in tweens.ToArray())
		{
			if (d.done || d.paused || d.bornFrame >= Time.frameCount)
				continue;
			if (d.hasTarget && d.target == null)
			{
				Finish(d);
				continue;
			}
			if (d.Advance(dt))
			{
				Finish(d);
				if (d.onComplete != null)
				{
					try
					{
						d.onComplete();
					}
					catch (Exception e)
					{
						Debug.LogException(e);
					}
				}
			}
		}
	}

	static void Finish(LTDescr d)
	{
		d.done = true;
		tweens.Remove(d);
	}

	static void Reset()
	{
		foreach (LTDescr d in tweens)
			d.done = true;
		tweens.Clear();
	}
}

/// <summary>One tween; the set* calls configure it and return it for chaining.</summary>
public class LTDescr
{
	internal enum Kind { Call, Move, MovePath, MoveLocal, Scale, Color }

	internal readonly Kind kind;
	internal readonly GameObject target;
	internal readonly bool hasTarget;
	internal readonly float time;
	internal readonly int bornFrame;
	internal float delay;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal bool orientToPath;
	internal Action onComplete;
	internal bool paused;
	internal bool done;

	public int id { get; internal set; }

	internal Vector3 toVector;
	internal Color toColor;
	internal LTBezierPath path;

	// Sums of frame times (5 x 0.02f) fall just short of the exact delay; this absorbs it.
	const float Epsilon = 1e-4f;

	bool started;
	float passed;
	Vector3 fromVector;
	Color fromColor;
	Graphic graphic;

	internal LTDescr(Kind kind, GameObject target, float time, int bornFrame)
	{
		this.kind = kind;
		this.target = target;
		this.hasTarget = kind != Kind.Call;
		this.time = time;
		this.bornFrame = bornFrame;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	public LTDescr setEase(LeanTweenType ease)
	{
		this.ease = ease;
		return this;
	}

	public LTDescr setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}

	public LTDescr setOrientToPath(bool doesOrient)
	{
		this.orientToPath = doesOrient;
		return this;
	}

	/// <summary>Adds dt and applies the value for the time passed; true when the tween has ended.</summary>
	internal bool Advance(float dt)
	{
		passed += dt;
		if (passed < delay - Epsilon)
			return false;
		if (!started)
		{
			started = true;
			Begin();
		}
		float ratio = time > 0f ? (passed - delay) / time : 1f;
		if (ratio >= 1f || passed - delay >= time - Epsilon)
		{
			Apply(1f, true);
			return true;
		}
		Apply(Ease(ease, ratio), false);
		return false;
	}

	// The start value is taken when the delay has passed, as LeanTween does.
	void Begin()
	{
		switch (kind)
		{
			case Kind.Move: fromVector = target.transform.position; break;
			case Kind.MoveLocal: fromVector = target.transform.localPosition; break;
			case Kind.Scale: fromVector = target.transform.localScale; break;
			case Kind.Color:
				graphic = target.GetComponent<Graphic>();
				if (graphic != null)
					fromColor = graphic.color;
				break;
		}
	}

	void Apply(float k, bool end)
	{
		switch (kind)
		{
			case Kind.Move:
				target.transform.position = end ? toVector : Lerp(fromVector, toVector, k);
				break;
			case Kind.MoveLocal:
				target.transform.localPosition = end ? toVector : Lerp(fromVector, toVector, k);
				break;
			case Kind.Scale:
				target.transform.localScale = end ? toVector : Lerp(fromVector, toVector, k);
				break;
			case Kind.MovePath:
				Vector3 at = path.point(k);
				if (orientToPath && !end)
					LookAt(target.transform, at, path.point(k + 0.001f));
				target.transform.position = at;
				break;
			case Kind.Color:
				if (graphic != null)
				{
					graphic.color = end ? toColor : new Color(
						fromColor.r + (toColor.r - fromColor.r) * k,
						fromColor.g + (toColor.g - fromColor.g) * k,
						fromColor.b + (toColor.b - fromColor.b) * k,
						fromColor.a + (toColor.a - fromColor.a) * k);
				}
				break;
		}
	}

	static Vector3 Lerp(Vector3 a, Vector3 b, float k)
	{
		return new Vector3(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k);
	}

	// Turns the object to face along the path (Transform.LookAt with the world up axis).
	static void LookAt(Transform t, Vector3 from, Vector3 to)
	{
		double dx = to.x - from.x, dy = to.y - from.y, dz = to.z - from.z;
		if (dx == 0 && dy == 0 && dz == 0)
			return;
		double yaw = Math.Atan2(dx, dz) * 180.0 / Math.PI;
		double pitch = -Math.Atan2(dy, Math.Sqrt(dx * dx + dz * dz)) * 180.0 / Math.PI;
		t.rotation = Quaternion.Euler((float)pitch, (float)yaw, 0f);
	}

	static float Ease(LeanTweenType ease, float t)
	{
		switch (ease)
		{
			case LeanTweenType.easeInQuad:
				return t * t;
			case LeanTweenType.easeInOutQuad:
				return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
			case LeanTweenType.easeInQuint:
				return t * t * t * t * t;
			case LeanTweenType.easeOutBack:
				const float s = 1.70158f;
				float u = t - 1f;
				return u * u * ((s + 1f) * u + s) + 1f;
			default:
				return t;
		}
	}
}

/// <summary>
/// Cubic bezier path. The points come in groups of 4 in LeanTween's order: start point, end
/// control, start control, end point.
/// </summary>
public class LTBezierPath
{
	public Vector3[] pts;

	public LTBezierPath(Vector3[] pts)
	{
		this.pts = pts;
	}

	/// <summary>The point at ratio 0..1 along the whole path (each curve gets an equal share).</summary>
	internal Vector3 point(float ratio)
	{
		int curves = pts.Length / 4;
		if (curves == 0)
			return pts.Length > 0 ? pts[pts.Length - 1] : Vector3.zero;
		if (ratio <= 0f)
			return pts[0];
		if (ratio >= 1f)
			return pts[curves * 4 - 1];
		float f = ratio * curves;
		int i = (int)f;
		float t = f - i;
		Vector3 a = pts[i * 4], c1 = pts[i * 4 + 2], c2 = pts[i * 4 + 1], b = pts[i * 4 + 3];
		float u = 1f - t;
		float w0 = u * u * u, w1 = 3f * u * u * t, w2 = 3f * u * t * t, w3 = t * t * t;
		return new Vector3(
			w0 * a.x + w1 * c1.x + w2 * c2.x + w3 * b.x,
			w0 * a.y + w1 * c1.y + w2 * c2.y + w3 * b.y,
			w0 * a.z + w1 * c1.z + w2 * c2.z + w3 * b.z);
	}
}
