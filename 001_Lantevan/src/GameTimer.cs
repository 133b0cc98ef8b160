using UnityEngine;
using System;
using System.Collections.Generic;
using System.Diagnostics;

/// <summary>
/// Delayed actions keyed by an owner object: a new delay for a key replaces the old one, and Stop
/// cancels it. Game-time delays follow Time.time; real-time ones ignore the time scale.
/// </summary>
public class GameTimer : MonoBehaviour
{
	class Task
	{
		public Action action;
		public float delay;
		public float due;
		public bool realTime;
	}

	/// <summary>Time since the game was last initialised.</summary>
	public static readonly Stopwatch currentTimestamp = Stopwatch.StartNew();

	static GameTimer _instance;

	Dictionary<object, Task> _tasks = new Dictionary<object, Task>();

	public static GameTimer instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("GameTimer");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<GameTimer>();
			}
			return _instance;
		}
	}

	void OnDestroy()
	{
		if (_instance == this) _instance = null;
	}

	static float Now(bool realTime)
	{
		return realTime ? Time.realtimeSinceStartup : Time.time;
	}

	public void ExecuteDelay(Action action, float seconds, object key)
	{
		Add(action, seconds, key, false);
	}

	public void ExcuteDelayWithRealTime(Action action, float seconds, object key)
	{
		Add(action, seconds, key, true);
	}

	void Add(Action action, float seconds, object key, bool realTime)
	{
		Task task = new Task();
		task.action = action;
		task.delay = seconds;
		task.realTime = realTime;
		task.due = Now(realTime) + seconds;
		_tasks[key] = task;
	}

	public void Stop(object key)
	{
		_tasks.Remove(key);
	}

	/// <summary>
	/// Starts the key's delay over from now with its first length.
	/// </summary>
	public void Restart(object key)
	{
		Task task;
		if (_tasks.TryGetValue(key, out task))
		{
			task.due = Now(task.realTime) + task.delay;
		}
	}

	void Update()
	{
		List<object> dueKeys = null;
		foreach (KeyValuePair<object, Task> pair in _tasks)
		{
			if (Now(pair.Value.realTime) >= pair.Value.due)
			{
				if (dueKeys == null) dueKeys = new List<object>();
				dueKeys.Add(pair.Key);
			}
		}
		if (dueKeys == null) return;
		foreach (object key in dueKeys)
		{
			Task task;
			// An earlier action may have stopped or replaced this one.
			if (!_tasks.TryGetValue(key, out task) || Now(task.realTime) < task.due) continue;
			_tasks.Remove(key);
			try
			{
				task.action();
			}
			catch (Exception e)
			{
				UnityEngine.Debug.LogException(e);
			}
		}
	}
}
