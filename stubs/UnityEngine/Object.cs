// Stand-in for UnityEngine.Object: the base of all that the engine keeps, with its name, the engine's
// null test (a destroyed object counts as null), Destroy, Instantiate and the searches of the scene.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Alive (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		public static implicit operator bool (Object o) { return Alive (o); }
		public static bool operator == (Object a, Object b) { return Alive (a) || Alive (b) ? ReferenceEquals (a, b) : true; }
		public static bool operator != (Object a, Object b) { return !(a == b); }

		/// <summary>The object leaves the scene at the end of the frame.</summary>
		public static void Destroy (Object obj) { Engine.doomed.Add ((GameObject)obj); }

		public static Object Instantiate (Object original)
		{
			Transform t = ((GameObject)original).transform;
			return Instantiate (original, t.position, t.rotation);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return ((GameObject)original).Clone (position, rotation);
		}

		public static Object FindObjectOfType (Type type) { return FindObjectsOfType (type).FirstOrDefault (); }

		/// <summary>The array's element type is the one asked for, so it can be cast to that array type.</summary>
		public static Object[] FindObjectsOfType (Type type)
		{
			Component[] found = Engine.Active ().SelectMany (g => g.components).Where (type.IsInstanceOfType).ToArray ();
			Array array = Array.CreateInstance (type, found.Length);
			Array.Copy (found, array, found.Length);
			return (Object[])array;
		}
	}
}
