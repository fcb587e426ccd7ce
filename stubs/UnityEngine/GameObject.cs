// Stand-in for UnityEngine.GameObject: a named, tagged object with its components, active or not, and
// the engine's searches and messages. A prefab (Engine.Prefab) is one that the scene does not hold.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool inScene;

		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name) : this (name, true) { }

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = AddComponent<Transform> ();
			if (inScene)
				Engine.scene.Add (this);
		}

		/// <summary>Adds what [RequireComponent] names first. In the scene, Awake and OnEnable run at once
		/// when the object is active. As the engine's serializer does, a null public or
		/// [SerializeField] string field becomes "".</summary>
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		Component AddComponent (Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (!components.Any (required.type.IsInstanceOfType))
					AddComponent (required.type);
			Component c = (Component)Activator.CreateInstance (type);
			foreach (FieldInfo f in type.GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				if (f.FieldType == typeof (string) && f.GetValue (c) == null && (f.IsPublic || f.IsDefined (typeof (SerializeField))))
					f.SetValue (c, "");
			Attach (c);
			return c;
		}

		void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			if (inScene && activeSelf && c is MonoBehaviour)
				Engine.Toggle ((MonoBehaviour)c, true);
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T GetComponentInChildren<T> () { return GetComponentsInChildren<T> ().FirstOrDefault (); }

		public T[] GetComponentsInChildren<T> ()
		{
			return components.OfType<T> ().Concat (transform.children.SelectMany (t => t.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		/// <summary>Calls the method of that name, public or private, on each component that has it.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToArray ())
				Engine.Send (c, methodName, value);
		}

		/// <summary>OnEnable or OnDisable for each script; deactivation stops their coroutines.</summary>
		public void SetActive (bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (inScene)
				foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
					Engine.Toggle (b, value);
		}

		internal GameObject Clone (Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (name + "(Clone)", false) { tag = tag, activeSelf = activeSelf };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.inScene = true;
			Engine.scene.Add (copy);
			foreach (Component c in components.Where (c => !(c is Transform)))
				copy.Attach (c.Copy ());
			return copy;
		}

		public static GameObject Find (string name) { return Engine.Active ().FirstOrDefault (g => g.name == name); }

		public static GameObject FindWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }

		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag (tag); }

		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.Active ().Where (g => g.tag == tag).ToArray (); }
	}
}
