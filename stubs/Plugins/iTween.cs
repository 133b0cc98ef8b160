// Stand-in for the iTween plug-in: tweens as components on their GameObject, advanced each frame by the engine.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Only move, scale, rotate, value and audio tweens exist in this stub; iTween also has color,
/// fade, look, shake, punch and path tweens, among others.
/// </summary>
public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only these easings exist here; iTween also has sine, quart, quint, spring and punch, and
	/// more in and out variants of expo, circ, bounce and elastic.
	/// </summary>
	public enum EaseType
	{
		linear,
		easeInQuad,
		easeOutQuad,
		easeInOutQuad,
		easeInCubic,
		easeOutCubic,
		easeInOutCubic,
		easeOutExpo,
		easeInCirc,
		easeInOutCirc,
		easeInBack,
		easeOutBack,
		easeInOutBack,
		easeOutBounce,
		easeOutElastic,
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong,
	}

	enum Kind
	{
		Move,
		Scale,
		Rotate,
		Value,
		Audio,
	}

	Kind mKind;
	Hashtable mArgs;
	bool mIsLocal;
	bool mAdd;
	Vector3 mFrom;
	Vector3 mTo;
	bool mToGiven;
	AudioSource mAudioSource;
	float mTime;
	float mDelay;
	float mSpeed;
	float mRunningTime;
	EaseType mEase;
	LoopType mLoop;
	bool mReverse;
	bool mStarted;
	bool mStopped;
	bool mPaused;

	string tweenName
	{
		get { return mArgs["name"] as string; }
	}

	public static Hashtable Hash(params object[] args)
	{
		// An odd last item is dropped here without a word, where iTween logs an error and returns
		// null.
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	#region Tweens

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Move, args, false, false);
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Move, args, true, false);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Scale, args, false, false);
	}

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Scale, args, true, false);
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		RotateTo(target, Hash("rotation", rotation, "time", time));
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Rotate, args, false, false);
	}

	public static void RotateFrom(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Rotate, args, true, false);
	}

	public static void RotateAdd(GameObject target, Vector3 amount, float time)
	{
		RotateAdd(target, Hash("amount", amount, "time", time));
	}

	public static void RotateAdd(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Rotate, args, false, true);
	}

	// Sends "onupdate" each frame with the float between "from" and "to".
	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Value, args, false, false);
	}

	// Fades the "audiosource" (or the target's AudioSource) to "volume" and "pitch".
	public static void AudioTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Audio, args, false, false);
	}

	static void Launch(GameObject target, Kind kind, Hashtable args, bool from, bool add)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.mKind = kind;
		tween.mAdd = add;
		tween.mArgs = Clean(args);
		tween.Setup(from);
	}

	// Keys are matched without regard to case, as callers write "EaseType" and "easetype" alike.
	static Hashtable Clean(Hashtable args)
	{
		Hashtable clean = new Hashtable(args.Count);
		foreach (DictionaryEntry entry in args)
		{
			clean[entry.Key.ToString().ToLower()] = entry.Value;
		}
		return clean;
	}

	void Setup(bool from)
	{
		mIsLocal = mArgs.Contains("islocal") && (bool)mArgs["islocal"];
		mTime = mArgs.Contains("time") ? ToFloat(mArgs["time"]) : 1f;
		mDelay = mArgs.Contains("delay") ? ToFloat(mArgs["delay"]) : 0f;
		mSpeed = mArgs.Contains("speed") ? ToFloat(mArgs["speed"]) : 0f;
		mEase = mArgs.Contains("easetype") ? (EaseType)mArgs["easetype"] : EaseType.easeOutExpo;
		mLoop = mArgs.Contains("looptype") ? (LoopType)mArgs["looptype"] : LoopType.none;
		if (mKind == Kind.Audio)
		{
			// With no source, this stub's tween runs and changes nothing; iTween logs an error and
			// ends the tween.
			mAudioSource = mArgs["audiosource"] as AudioSource ?? GetComponent<AudioSource>();
		}
		if (from)
		{
			// A "from" tween jumps to the given values now and runs back to where the object was.
			Vector3 current = Current();
			mTo = current;
			mToGiven = true;
			Apply(Target(current));
			mFrom = Current();
		}
	}

	Vector3 Current()
	{
		switch (mKind)
		{
			case Kind.Move:
				return mIsLocal ? transform.localPosition : transform.position;
			case Kind.Scale:
				return transform.localScale;
			case Kind.Rotate:
				return mIsLocal ? transform.localEulerAngles : transform.rotation.eulerAngles;
			case Kind.Audio:
				return mAudioSource != null ? new Vector3(mAudioSource.volume, mAudioSource.pitch, 0f) : Vector3.zero;
			default:
				// Only a float "from" is read here; iTween's ValueTo also tweens a Vector2,
				// Vector3, Color or Rect.
				return new Vector3(ToFloat(mArgs["from"]), 0f, 0f);
		}
	}

	// The end values the arguments ask for, starting from the current ones.
	Vector3 Target(Vector3 current)
	{
		Vector3 target = current;
		switch (mKind)
		{
			case Kind.Move:
				// This stub never reads a "path" argument; iTween's MoveTo can follow one through
				// its points.
				target = VectorArgument("position", current);
				break;
			case Kind.Scale:
				target = VectorArgument("scale", current);
				break;
			case Kind.Rotate:
				if (mAdd)
				{
					return current + (Vector3)mArgs["amount"];
				}
				target = VectorArgument("rotation", current);
				break;
			case Kind.Audio:
				target.x = mArgs.Contains("volume") ? ToFloat(mArgs["volume"]) : current.x;
				target.y = mArgs.Contains("pitch") ? ToFloat(mArgs["pitch"]) : current.y;
				return target;
			default:
				return new Vector3(ToFloat(mArgs["to"]), 0f, 0f);
		}
		if (mArgs.Contains("x")) target.x = ToFloat(mArgs["x"]);
		if (mArgs.Contains("y")) target.y = ToFloat(mArgs["y"]);
		if (mArgs.Contains("z")) target.z = ToFloat(mArgs["z"]);
		return target;
	}

	Vector3 VectorArgument(string key, Vector3 current)
	{
		object value = mArgs[key];
		Transform other = value as Transform;
		if (other != null)
		{
			if (mKind == Kind.Move)
			{
				return mIsLocal ? other.localPosition : other.position;
			}
			if (mKind == Kind.Rotate)
			{
				return mIsLocal ? other.localEulerAngles : other.rotation.eulerAngles;
			}
			return other.localScale;
		}
		return value is Vector3 ? (Vector3)value : current;
	}

	void Apply(Vector3 value)
	{
		switch (mKind)
		{
			case Kind.Move:
				if (mIsLocal) transform.localPosition = value;
				else transform.position = value;
				break;
			case Kind.Scale:
				transform.localScale = value;
				break;
			case Kind.Rotate:
				if (mIsLocal) transform.localEulerAngles = value;
				else transform.rotation = Quaternion.Euler(value);
				break;
			case Kind.Audio:
				if (mAudioSource != null)
				{
					mAudioSource.volume = value.x;
					mAudioSource.pitch = value.y;
				}
				break;
			default:
				Send("onupdate", value.x);
				break;
		}
	}

	void Begin()
	{
		mStarted = true;
		if (mKind != Kind.Value)
		{
			// A new move, scale, rotate or fade replaces the one of its kind already running on the object.
			foreach (iTween other in GetComponents<iTween>())
			{
				if (other != this && other.mStarted && !other.mStopped && other.mKind == mKind)
				{
					other.Dispose();
				}
			}
		}
		if (!mToGiven)
		{
			mFrom = Current();
			mTo = Target(mFrom);
			if (mKind == Kind.Rotate && !mAdd)
			{
				// Each angle turns the short way round, within one turn.
				mTo = new Vector3(ShortWay(mFrom.x, mTo.x), ShortWay(mFrom.y, mTo.y), ShortWay(mFrom.z, mTo.z));
			}
		}
		if (mSpeed > 0f)
		{
			mTime = Vector3.Distance(mFrom, mTo) / mSpeed;
		}
		Send("onstart", mArgs["onstartparams"]);
	}

	static float ShortWay(float from, float to)
	{
		if (to - from > 180f) return to - 360f;
		if (to - from < -180f) return to + 360f;
		return to;
	}

	void Update()
	{
		if (mStopped || mPaused || mArgs == null)
		{
			return;
		}
		bool ignoreTimeScale = mArgs.Contains("ignoretimescale") && (bool)mArgs["ignoretimescale"];
		float delta = ignoreTimeScale ? Engine.frameStep : Time.deltaTime;
		if (!mStarted)
		{
			mDelay -= delta;
			if (mDelay > 0f)
			{
				return;
			}
			Begin();
			if (mStopped)
			{
				return;
			}
			delta = -mDelay;
		}
		mRunningTime += delta;
		if (mRunningTime < mTime)
		{
			Step(mRunningTime / mTime);
			return;
		}
		Step(1f);
		if (mStopped)
		{
			return;
		}
		if (mKind != Kind.Value)
		{
			Send("onupdate", mArgs["onupdateparams"]);
		}
		Send("oncomplete", mArgs["oncompleteparams"]);
		if (mLoop == LoopType.none)
		{
			Dispose();
			return;
		}
		mRunningTime = 0f;
		if (mLoop == LoopType.pingPong)
		{
			mReverse = !mReverse;
		}
	}

	void Step(float percentage)
	{
		float eased = Ease(mEase, mReverse ? 1f - percentage : percentage);
		Apply(mFrom + (mTo - mFrom) * eased);
		if (mKind != Kind.Value && percentage < 1f)
		{
			Send("onupdate", mArgs["onupdateparams"]);
		}
	}

	// Sends the callback named by args[key] to args[key + "target"] (this object by default).
	void Send(string key, object value)
	{
		string method = mArgs[key] as string;
		if (string.IsNullOrEmpty(method))
		{
			return;
		}
		GameObject receiver = mArgs[key + "target"] as GameObject;
		if (receiver == null)
		{
			receiver = gameObject;
		}
		receiver.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
	}

	void Dispose()
	{
		mStopped = true;
		Destroy(this);
	}

	static float ToFloat(object value)
	{
		return Convert.ToSingle(value);
	}

	static float Ease(EaseType ease, float t)
	{
		const float back = 1.70158f;
		switch (ease)
		{
			case EaseType.easeInQuad:
				return t * t;
			case EaseType.easeOutQuad:
				return t * (2f - t);
			case EaseType.easeInOutQuad:
				return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
			case EaseType.easeInCubic:
				return t * t * t;
			case EaseType.easeOutCubic:
				t -= 1f;
				return t * t * t + 1f;
			case EaseType.easeInOutCubic:
				return t < 0.5f ? 4f * t * t * t : 1f + 4f * (t - 1f) * (t - 1f) * (t - 1f);
			case EaseType.easeOutExpo:
				return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeInCirc:
				return 1f - Mathf.Sqrt(1f - t * t);
			case EaseType.easeInOutCirc:
				return t < 0.5f
					? (1f - Mathf.Sqrt(1f - 4f * t * t)) / 2f
					: (Mathf.Sqrt(1f - (2f * t - 2f) * (2f * t - 2f)) + 1f) / 2f;
			case EaseType.easeInBack:
				return t * t * ((back + 1f) * t - back);
			case EaseType.easeOutBack:
				t -= 1f;
				return t * t * ((back + 1f) * t + back) + 1f;
			case EaseType.easeInOutBack:
			{
				float s = back * 1.525f;
				t *= 2f;
				if (t < 1f)
				{
					return t * t * ((s + 1f) * t - s) / 2f;
				}
				t -= 2f;
				return (t * t * ((s + 1f) * t + s) + 2f) / 2f;
			}
			case EaseType.easeOutBounce:
				if (t < 1f / 2.75f) return 7.5625f * t * t;
				if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f;
				return 7.5625f * t * t + 0.984375f;
			case EaseType.easeOutElastic:
				if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
				return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t * 10f - 0.75f) * (2f * Mathf.PI / 3f)) + 1f;
			default:
				return t;
		}
	}

	#endregion

	#region Control

	public static void Stop(GameObject target)
	{
		if (target == null)
		{
			return;
		}
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.Dispose();
		}
	}

	public static void StopByName(GameObject target, string name)
	{
		if (target == null)
		{
			return;
		}
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			if (tween.tweenName == name)
			{
				tween.Dispose();
			}
		}
	}

	public static void Pause(GameObject target, bool includechildren)
	{
		SetPaused(target, includechildren, true);
	}

	public static void Resume(GameObject target, bool includechildren)
	{
		SetPaused(target, includechildren, false);
	}

	static void SetPaused(GameObject target, bool includechildren, bool paused)
	{
		iTween[] tweens = includechildren ? target.GetComponentsInChildren<iTween>(true) : target.GetComponents<iTween>();
		foreach (iTween tween in tweens)
		{
			tween.mPaused = paused;
		}
	}

	#endregion

	#region Per-frame helpers

	// These move a part of the way to the target each call, so that called every frame they arrive in about "time" seconds.

	public static float FloatUpdate(float currentValue, float targetValue, float speed)
	{
		return currentValue + (targetValue - currentValue) * Mathf.Clamp01(speed * Time.deltaTime);
	}

	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		args = Clean(args);
		bool isLocal = args.Contains("islocal") && (bool)args["islocal"];
		Transform transform = target.transform;
		Vector3 current = isLocal ? transform.localPosition : transform.position;
		// Only a Vector3 "position" is read here; iTween's MoveUpdate also takes a Transform and
		// single "x", "y" or "z" values.
		Vector3 next = Vector3.Lerp(current, (Vector3)args["position"], UpdateFraction(args));
		if (isLocal) transform.localPosition = next;
		else transform.position = next;
	}

	public static void RotateUpdate(GameObject target, Hashtable args)
	{
		args = Clean(args);
		bool isLocal = args.Contains("islocal") && (bool)args["islocal"];
		Transform transform = target.transform;
		Vector3 current = isLocal ? transform.localEulerAngles : transform.rotation.eulerAngles;
		Vector3 next = TurnToward(current, (Vector3)args["rotation"], UpdateFraction(args));
		if (isLocal) transform.localEulerAngles = next;
		else transform.rotation = Quaternion.Euler(next);
	}

	public static void LookUpdate(GameObject target, Vector3 looktarget, float time)
	{
		LookUpdate(target, Hash("looktarget", looktarget, "time", time));
	}

	// Turns toward "looktarget" (a point or a Transform); with "axis" only that angle turns.
	public static void LookUpdate(GameObject target, Hashtable args)
	{
		args = Clean(args);
		Transform transform = target.transform;
		Transform lookTransform = args["looktarget"] as Transform;
		Vector3 point = lookTransform != null ? lookTransform.position : (Vector3)args["looktarget"];
		Vector3 current = transform.rotation.eulerAngles;
		Vector3 wanted = Quaternion.LookRotation(point - transform.position).eulerAngles;
		Vector3 next = TurnToward(current, wanted, UpdateFraction(args));
		string axis = args["axis"] as string;
		if (axis == "x") next = new Vector3(next.x, current.y, current.z);
		if (axis == "y") next = new Vector3(current.x, next.y, current.z);
		if (axis == "z") next = new Vector3(current.x, current.y, next.z);
		transform.rotation = Quaternion.Euler(next);
	}

	static float UpdateFraction(Hashtable args)
	{
		float time = args.Contains("time") ? ToFloat(args["time"]) : 1f;
		bool ignoreTimeScale = args.Contains("ignoretimescale") && (bool)args["ignoretimescale"];
		float delta = ignoreTimeScale ? Engine.frameStep : Time.deltaTime;
		return time <= 0f ? 1f : Mathf.Clamp01(delta / time);
	}

	static Vector3 TurnToward(Vector3 current, Vector3 wanted, float fraction)
	{
		wanted = new Vector3(ShortWay(current.x, wanted.x), ShortWay(current.y, wanted.y), ShortWay(current.z, wanted.z));
		return Vector3.Lerp(current, wanted, fraction);
	}

	#endregion
}
