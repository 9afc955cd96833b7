// Stand-in for Unity's player loop, which is not part of Unity's API: what a host drives, a frame a call,
// and the host log where every call out of the game to the device or a service is written.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public const float deltaTime = 0.02f;
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> log = new List<string>(), drawn = new List<string>();
		public static bool quit;
		internal static float time;
		internal static bool touch;
		internal static GameObject under;
		internal static KeyCode key;
		internal static string press;
		internal static List<(float, MonoBehaviour, string)> invokes = new List<(float, MonoBehaviour, string)>();
		internal static List<(float, GameObject)> destroys = new List<(float, GameObject)>();
		internal static List<(MonoBehaviour, IEnumerator)> routines = new List<(MonoBehaviour, IEnumerator)>();

		/// An empty scene on a new device.
		public static void Clear() {
			objects.Clear(); log.Clear(); drawn.Clear(); invokes.Clear(); destroys.Clear(); routines.Clear();
			PlayerPrefs.prefs.Clear();
			Resources.assets.Clear();
			time = 0;
			quit = false;
			Time.timeScale = 1;
		}

		/// One frame, with its input: a touch (on the object under it, if any), a key held, or a press on the button with that label.
		public static void Frame(bool touch = false, GameObject under = null, KeyCode key = KeyCode.None, string press = null) {
			(Engine.touch, Engine.under, Engine.key, Engine.press) = (touch || under != null, under, key, press);
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in Behaviours())
				Call(b, "Update");
			foreach (GameObject o in objects.ToList())
				o.GetComponent<Rigidbody2D>()?.Step();
			drawn.Clear();
			foreach (MonoBehaviour b in Behaviours())
				Call(b, "OnGUI");
			time += deltaTime;
			foreach (var (due, b, method) in invokes.Where(i => i.Item1 <= time).ToList()) {
				invokes.Remove((due, b, method));
				if (objects.Contains(b.gameObject))
					Call(b, method);
			}
			foreach (var d in destroys.Where(d => d.Item1 <= time).ToList()) {
				destroys.Remove(d);
				Remove(d.Item2);
			}
			foreach (var r in routines.ToList())
				if (!objects.Contains(r.Item1.gameObject) || !Safe(r.Item2.MoveNext))
					routines.Remove(r);
			(Engine.touch, Engine.under, Engine.key, Engine.press) = (false, null, KeyCode.None, null);
		}

		/// The app comes back to the front.
		public static void Focus() {
			foreach (MonoBehaviour b in Behaviours())
				Call(b, "OnApplicationFocus", true);
		}

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

		static void Remove(GameObject o) {
			if (o == null)
				return;
			objects.Remove(o);
			for (int i = 0; i < o.transform.childCount; i++)
				Remove(o.transform.GetChild(i).gameObject);
		}

		/// Calls a script's method by the name Unity calls it; false when the script has none.
		internal static bool Call(object target, string method, params object[] args) {
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				Safe(() => { m.Invoke(target, args); return true; });
			return m != null;
		}

		/// As in Unity, an exception in a script is logged and the game goes on.
		static bool Safe(Func<bool> step) {
			try {
				return step();
			} catch (Exception e) {
				log.Add("Exception: " + (e.InnerException ?? e).Message);
				return false;
			}
		}
	}
}
