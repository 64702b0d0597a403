// Stand-in for the Unity engine's values, components and services that these scripts call:
// vectors, Rigidbody, audio, Camera, Time, Input, Debug, Resources, WaitForSeconds. Not the engine:
// nothing is simulated, rendered or played; the host sets the input.
using System;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying = true;
		/// <summary>What PlayOneShot was given, in order, since nothing is heard here.</summary>
		public readonly System.Collections.Generic.List<AudioClip> playedClips = new System.Collections.Generic.List<AudioClip>();

		public void Pause() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip) { playedClips.Add(clip); }
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f;
		public float fieldOfView = 60f;

		public static Camera main { get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); } }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return PlayerLoop.step; } }
		public static float timeScale = 1f;
	}

	public enum DeviceOrientation { Unknown, Portrait, LandscapeLeft, LandscapeRight }

	/// <summary>Set by the host for the next step; a touch lasts one step.</summary>
	public static class Input
	{
		public static bool touched;
		public static Vector3 acceleration;
		public static DeviceOrientation deviceOrientation;

		public static bool GetMouseButtonDown(int button) { return button == 0 && touched; }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Diagnostics.Trace.WriteLine(message); }
	}

	public static class Resources
	{
		/// <summary>Resources/&lt;path&gt;.prefab beside the program, as a GameObject outside the scene.</summary>
		public static Object Load(string path)
		{
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab")))
				return null;
			GameObject prefab = new GameObject(Path.GetFileName(path));
			GameObject.scene.Remove(prefab);
			return prefab;
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }
}
