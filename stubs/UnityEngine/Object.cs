// Stand-in for the Unity engine's scene objects (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): only the members these scripts call. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Checks only for null here, while in Unity a destroyed object also counts as false.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null; }

		/// <summary>
		/// Gives an empty object with only a Transform, while Unity's Instantiate copies the
		/// original's components.
		/// </summary>
		public static Object Instantiate(Object original) { return new GameObject(original.name + "(Clone)"); }

		public static void Destroy(Object obj)
		{
			// Removes the object at once and accepts only GameObjects, while Unity destroys at the
			// end of the frame and also takes single components.
			GameObject go = (GameObject)obj;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				PlayerLoop.Call(b, "OnDestroy");
			GameObject.scene.Remove(go);
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public string tag;
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public Component AddComponent(Type type)
		{
			// Calls no Awake here, unlike Unity's AddComponent.
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>Calls the named method on each behaviour of this object, as NGUI's events do.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				PlayerLoop.Call(b, methodName, value);
		}

		public static GameObject Find(string name) { return scene.Find(g => g.activeSelf && g.name == name); }

		public static GameObject FindWithTag(string tag) { return scene.Find(g => g.activeSelf && g.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine to its first yield; the player loop resumes it from there.</summary>
		public void StartCoroutine(IEnumerator routine) { PlayerLoop.Resume(routine); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 forward = new Vector3(0f, 0f, 1f);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }

		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
	}
}
