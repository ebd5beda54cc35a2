// Stand-in for Unity's object model: plain objects in one scene list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		public static implicit operator bool(Object o) => o != null && !o.destroyed;
		/// <summary>
		/// Only a GameObject can be passed here, since a Component fails the cast. The copy also
		/// keeps the original name, and its components are copied member by member. Unity, by
		/// contrast, accepts components, appends " (Clone)" to the name and points references
		/// within the copied hierarchy at the copies.
		/// </summary>
		public static Object Instantiate(Object original) => ((GameObject)original).Clone(null);
		public static T[] FindObjectsOfType<T>() where T : Object => GameObject.active.SelectMany(g => g.components.OfType<T>()).ToArray();
		public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
	}
	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public string tag;
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}
		public bool activeInHierarchy => activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
		internal static List<GameObject> active => scene.Where(g => g.activeInHierarchy).ToList();
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => active.Where(g => g.tag == tag).ToArray();
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		internal GameObject Clone(Transform parent)
		{
			GameObject g = (GameObject)MemberwiseClone();
			g.components = components.Select(c => c.Copy(g)).ToList();
			g.transform = g.GetComponent<Transform>();
			g.transform.children = new List<Transform>();
			g.transform.parent = parent;
			parent?.children.Add(g.transform);
			scene.Add(g);
			foreach (Transform child in transform.children)
				child.gameObject.Clone(g.transform);
			return g;
		}
	}
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal Component Copy(GameObject g)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = g;
			if (c is MonoBehaviour m)
				m.routines = new List<(IEnumerator, int)>();
			return c;
		}
	}
	public class Behaviour : Component
	{
		public bool enabled = true;
	}
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<(IEnumerator e, int frame)> routines = new List<(IEnumerator, int)>();
		public void StartCoroutine(IEnumerator routine) => Run(routine);
		public void StopAllCoroutines() => routines.Clear();
		internal void Run(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((routine, Engine.frame));
		}
	}
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Transform parent { get; internal set; }
		internal List<Transform> children = new List<Transform>();
		public Vector3 position
		{
			// Adds the local offset to the parent's position without applying the parent's
			// rotation or scale, which Unity applies.
			get => parent ? parent.position + localPosition : localPosition;
			set => localPosition = parent ? value - parent.position : value;
		}
		public Transform root => parent ? parent.root : this;
		public void SetParent(Transform p)
		{
			Vector3 world = position;
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			position = world;
		}
	}
}
