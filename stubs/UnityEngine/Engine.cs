// Stand-in for Unity's player loop, Time and Input; Engine (not Unity API) lets the host run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace UnityEngine
{
	public static class Engine
	{
		internal static int frame;
		private static double fixedTime;
		public static void Frame()
		{
			// Each frame advances real time by exactly 0.02 s, unlike Unity, where frame length is
			// measured.
			Time.real = ++frame * 0.02;
			float delta = 0.02f * Time.timeScale;
			Time.scaled += delta;
			for (bool more = true; more;)
			{
				more = false;
				foreach (MonoBehaviour b in Behaviours())
					if (!b.awoken && Live(b))
					{
						b.awoken = true;
						Call(b, "Awake");
					}
				foreach (MonoBehaviour b in Behaviours())
					if (!b.started && b.enabled && Live(b))
					{
						more = b.started = true;
						Call(b, "Start");
					}
			}
			for (fixedTime += delta; fixedTime > 0.0199999; fixedTime -= 0.02)
			{
				Time.deltaTime = Time.fixedDeltaTime;
				Send("FixedUpdate");
				Physics2D.Step();
			}
			Time.deltaTime = delta;
			Send("Update");
			foreach (MonoBehaviour b in Behaviours())
				foreach ((IEnumerator e, int f) r in b.routines.ToArray())
					if (Live(b) && r.f < frame && (!(r.e.Current is WaitForSeconds w) || w.Done) && b.routines.Remove(r))
						b.Run(r.e);
			Send("LateUpdate");
			Input.down.Clear();
		}
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / 0.02); i > 0; i--)
				Frame();
		}
		private static List<MonoBehaviour> Behaviours() => GameObject.active.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		private static bool Live(MonoBehaviour b) => b && b.gameObject.activeInHierarchy;
		private static void Send(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && Live(b))
					Call(b, message);
		}
		internal static void Call(MonoBehaviour b, string message, params object[] args) => b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
	}
	public static class Time
	{
		internal static double scaled, real;
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// This is fixed at 0.02 and read-only, whereas Unity lets fixedDeltaTime be set.
		/// </summary>
		public static float fixedDeltaTime => 0.02f;
		public static float unscaledTime => (float)real;
	}
	public class WaitForSeconds
	{
		internal double until;
		internal bool realtime;
		public WaitForSeconds(float seconds) => until = Time.scaled + seconds;
		internal bool Done => (realtime ? Time.real : Time.scaled) >= until - 1e-6;
	}
	public class WaitForSecondsRealtime : WaitForSeconds
	{
		public WaitForSecondsRealtime(float seconds) : base(0f) => (realtime, until) = (true, Time.real + seconds);
	}
	public enum KeyCode
	{
		Space
	}
	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		private static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		/// <summary>
		/// Gives the set value unsmoothed, and 0 for an axis never set, where Unity throws for an
		/// axis that is not set up.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
		// Host side, not Unity API.
		public static void Press(KeyCode key) => down.Add(key);
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
	}
}
