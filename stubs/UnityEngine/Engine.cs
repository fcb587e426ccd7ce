// Stand-in for the engine's own loop, which Unity runs and the scripts never call: the scene it holds,
// its frames (Start, Update, OnGUI, then the coroutines, then the destroyed objects get OnDestroy and
// leave) and its messages. The example and the tests drive it, as the engine and the player would.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly List<GameObject> doomed = new List<GameObject> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static int frame;
		internal static string clicked;

		/// <summary>A prefab: a GameObject that the scene holds only once it is instantiated.</summary>
		public static GameObject Prefab (string name) { return new GameObject (name, false); }

		/// <summary>The OnGUI button with this label is pressed in the next frame.</summary>
		public static void ClickButton (string label) { clicked = label; }

		/// <summary>One frame of the given length, scaled by Time.timeScale.</summary>
		public static void RunFrame (float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] behaviours = Behaviours ();
			foreach (MonoBehaviour b in behaviours.Where (Live))
				if (!b.started)
				{
					b.started = true;
					Send (b, "Start");
				}
			foreach (string message in new[] { "Update", "OnGUI" })
				foreach (MonoBehaviour b in behaviours.Where (Live))
					Send (b, message);
			clicked = null;
			foreach (Coroutine co in coroutines.ToArray ())
				if (!co.done && frame >= co.resumeFrame && Time.time >= co.resumeTime)
					Step (co);
			coroutines.RemoveAll (co => co.done);
			foreach (GameObject g in doomed.ToArray ())
				Remove (g);
			doomed.Clear ();
		}

		public static void RunFrames (int count, float seconds)
		{
			for (int i = 0; i < count; i++)
				RunFrame (seconds);
		}

		/// <summary>Empties the scene, the clock and PlayerPrefs.</summary>
		public static void Clear ()
		{
			foreach (GameObject g in scene.ToArray ())
				Remove (g);
			coroutines.Clear ();
			doomed.Clear ();
			frame = 0;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll ();
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.loadedLevel = 0;
			clicked = null;
		}

		internal static IEnumerable<GameObject> Active () { return scene.Where (g => g.activeSelf); }

		internal static MonoBehaviour[] Behaviours () { return Active ().SelectMany (g => g.components).OfType<MonoBehaviour> ().ToArray (); }

		static bool Live (MonoBehaviour b) { return b.enabled && b.gameObject.activeSelf && b.gameObject.inScene; }

		internal static void Toggle (MonoBehaviour b, bool on)
		{
			if (on && !b.awoken)
			{
				b.awoken = true;
				Send (b, "Awake");
			}
			if (b.enabled)
				Send (b, on ? "OnEnable" : "OnDisable");
			if (!on)
				coroutines.ForEach (co => co.done |= co.owner == b);
		}

		/// <summary>Calls the method of that name, public or private, when the target has one.</summary>
		internal static object Send (object target, string methodName, object value = null)
		{
			MethodInfo m = target.GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null)
				return null;
			object[] args = m.GetParameters ().Length == 0 ? null : new[] { value };
			return m.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static Coroutine Run (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (co);
			Step (co);
			return co;
		}

		static void Step (Coroutine co)
		{
			if (!co.routine.MoveNext ())
			{
				co.done = true;
				return;
			}
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.resumeFrame = frame + 1;
			co.resumeTime = wait == null ? 0 : Time.time + wait.seconds;
		}

		static void Remove (GameObject g)
		{
			foreach (Transform child in g.transform.children.ToArray ())
				Remove (child.gameObject);
			g.SetActive (false);
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().Where (b => b.awoken))
				Send (b, "OnDestroy");
			g.transform.parent = null;
			scene.Remove (g);
			g.inScene = false;
			g.destroyed = true;
			g.components.ForEach (c => c.destroyed = true);
		}
	}
}
