// Stand-in for the Unity engine's player loop, the one member here that is not the engine's own
// API: the host runs fixed steps of 0.02 s, as the engine would between frames, and empties the
// scene when it loads another.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal const float step = 0.02f;
		static readonly List<(IEnumerator routine, float at)> waiting = new List<(IEnumerator, float)>();

		/// <summary>
		/// Each step starts the behaviours not started yet; then, unless time is stopped, calls their
		/// FixedUpdate, advances Time.time and resumes the coroutines whose wait has passed.
		/// </summary>
		public static void Run(int steps)
		{
			for (int i = 0; i < steps; i++)
			{
				foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
				{
					b.started = true;
					Call(b, "Start");
				}
				if (Time.timeScale != 0f)
				{
					foreach (MonoBehaviour b in Behaviours())
						Call(b, "FixedUpdate");
					Time.time += step;
					foreach (var w in waiting.Where(w => w.at <= Time.time + step / 2).ToList())
					{
						waiting.Remove(w);
						Resume(w.routine);
					}
				}
				Input.touched = false;
			}
		}

		/// <summary>Empties the scene and resets time and input, as loading a new scene would.</summary>
		public static void Clear()
		{
			GameObject.scene.Clear();
			waiting.Clear();
			Time.time = 0f;
			Time.timeScale = 1f;
			Input.touched = false;
			Input.acceleration = Vector3.zero;
		}

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				waiting.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
		}

		internal static void Call(MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(b, m.GetParameters().Length == 0 ? null : args);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
		}
	}
}
