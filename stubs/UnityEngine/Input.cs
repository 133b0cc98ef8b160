// Stand-in for Unity's Input: touches, mouse and keys as the start or a test sets them for the coming frames.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static Touch[] sTouches = new Touch[0];
		static readonly Dictionary<int, Press> sButtons = new Dictionary<int, Press>();
		static readonly Dictionary<KeyCode, Press> sKeys = new Dictionary<KeyCode, Press>();

		// Held state and the frame it last changed in.
		struct Press
		{
			public bool held;
			public int frame;
		}

		/// <summary>Stays as set until set again, so each phase is given for the frames it should last.</summary>
		public static Touch[] touches
		{
			get { return sTouches; }
			set { sTouches = value ?? new Touch[0]; }
		}

		public static int touchCount
		{
			get { return sTouches.Length; }
		}

		public static Vector3 mousePosition { get; set; }

		/// <summary>A press or release takes effect from the next frame the loop runs.</summary>
		public static void SetMouseButton(int button, bool held)
		{
			Set(sButtons, button, held);
		}

		public static void SetKey(KeyCode key, bool held)
		{
			Set(sKeys, key, held);
		}

		static void Set<T>(Dictionary<T, Press> presses, T id, bool held)
		{
			Press press;
			if (presses.TryGetValue(id, out press) && press.held == held)
			{
				return;
			}
			press.held = held;
			press.frame = Time.frameCount + 1;
			presses[id] = press;
		}

		// What is pressed belongs to the run that pressed it (the frame count starts again).
		internal static void Forget()
		{
			sTouches = new Touch[0];
			sButtons.Clear();
			sKeys.Clear();
		}

		static bool Changed<T>(Dictionary<T, Press> presses, T id, bool held)
		{
			Press press;
			return presses.TryGetValue(id, out press) && press.held == held && press.frame == Time.frameCount;
		}

		static bool Held<T>(Dictionary<T, Press> presses, T id)
		{
			Press press;
			return presses.TryGetValue(id, out press) && press.held && press.frame <= Time.frameCount;
		}

		public static bool GetMouseButton(int button)
		{
			return Held(sButtons, button);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return Changed(sButtons, button, true);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return Changed(sButtons, button, false);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Changed(sKeys, key, true);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return Changed(sKeys, key, false);
		}
	}
}
