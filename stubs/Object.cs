// Stand-in for UnityEngine's Object, GameObject, Component, Transform and MonoBehaviour: only the members
// that src/ calls, doing their plain work. The current scene is Engine.objects.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// An object counts as true while it exists.
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)(Object)((GameObject)(Object)original).copy();
		}

		// Kept when a scene loads.
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		// Made as a part of the current scene.
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		// Calls the method on each of the object's scripts; one that returns IEnumerator runs as a coroutine.
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray()) Engine.call(c, methodName);
		}

		// An active object by name, or by a path of names such as "parent/child".
		public static GameObject Find(string name)
		{
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject o in Engine.objects)
			{
				int i = path.Length - 1;
				for (Transform t = o.transform; i >= 0 && t != null && t.gameObject.name == path[i]; t = t.parent) i--;
				if (i < 0 && o.activeInHierarchy) return o;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}

		internal GameObject copy()
		{
			GameObject clone = new GameObject(name + "(Clone)");
			clone.tag = tag;
			clone.active = active;
			foreach (Component c in components)
				if (!(c is Transform)) clone.components.Add(c.copy_to(clone));
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal Component copy_to(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Transform : Component
	{
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) { Engine.run(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}
}
