// Stand-in for the Unity player: the scenes in build order, level loading, time, and the frame that the host calls
// once per frame (Start, Update, invokes, coroutines, animators, LateUpdate, OnGUI, then destroys and a pending load).
// Messages are found by name, private or public; an exception in one is printed and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<GameObject> doomed = new List<GameObject> ();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static int pendingLevel = -1;
		static double clock;

		public static void AddScene (string name, Action build) { scenes.Add ((name, build)); }

		// Back to a new start: no scenes, objects, saved prefs, input or time (for hosts and tests).
		public static void Reset ()
		{
			scenes.Clear ();
			objects.Clear ();
			doomed.Clear ();
			pendingLevel = -1;
			clock = 0;
			Time.time = 0;
			Time.timeScale = 1;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.openedURLs.Clear ();
			AndroidJavaObject.calls.Clear ();
			PlayerPrefs.DeleteAll ();
			Input.Reset ();
		}

		public static void Frame ()
		{
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time = (float)(clock += Time.deltaTime);
			foreach (MonoBehaviour b in All<MonoBehaviour> ().Where (b => !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			Phase ("Update");
			foreach (MonoBehaviour b in All<MonoBehaviour> ())
				b.RunInvokes ();
			foreach (MonoBehaviour b in All<MonoBehaviour> ())
				b.StepCoroutines ();
			foreach (Animator a in All<Animator> ())
				a.Step ();
			Phase ("LateUpdate");
			Phase ("OnGUI");
			Input.EndFrame ();
			foreach (GameObject go in doomed.ToArray ())
				Remove (go);
			doomed.Clear ();
			if (pendingLevel != -1)
				Load ();
		}

		// Each started behaviour that is still enabled and active when its turn comes.
		static void Phase (string message)
		{
			foreach (MonoBehaviour b in All<MonoBehaviour> ().Where (b => b.started))
				if (b.enabled && b.gameObject.activeInHierarchy)
					Call (b, message);
		}

		public static void Frames (int count)
		{
			for (int i = 0; i < count; i++)
				Frame ();
		}

		// Enabled components of the given type on active objects, as they are now.
		internal static List<T> All<T> () where T : Component
		{
			return objects.Where (go => go.activeInHierarchy).SelectMany (go => go.components.OfType<T> ())
				.Where (c => !(c is Behaviour b) || b.enabled).ToList ();
		}

		internal static object Call (object target, string name, object arg = null)
		{
			Type type = target.GetType ();
			if (!methods.TryGetValue ((type, name), out MethodInfo m))
				methods [(type, name)] = m = type.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			try {
				return m.Invoke (target, m.GetParameters ().Length == 0 ? null : new [] { arg });
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
				return null;
			}
		}

		internal static void Destroy (GameObject go) { doomed.Add (go); }

		static void Remove (GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray ())
				Remove (child.gameObject);
			if (!objects.Remove (go))
				return;
			go.transform.parent = null;
			go.SendMessage ("OnDestroy");
		}

		internal static void LoadLevel (int index)
		{
			if (index < 0 || index >= scenes.Count)
				Console.WriteLine ("Level couldn't be loaded because it has not been added to the build settings.");
			else
				pendingLevel = index;
		}

		internal static int SceneIndex (string name) { return scenes.FindIndex (s => s.name == name); }
		internal static string SceneName (int index) { return index < 0 ? null : scenes [index].name; }

		static void Load ()
		{
			foreach (GameObject go in objects.Where (go => go.transform.parent == null).ToArray ())
				Remove (go);
			objects.Clear ();
			Application.loadedLevel = pendingLevel;
			pendingLevel = -1;
			scenes [Application.loadedLevel].build ();
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get { return Engine.SceneName (loadedLevel); } }
		public static readonly List<string> openedURLs = new List<string> ();

		public static void LoadLevel (string name) { Engine.LoadLevel (Engine.SceneIndex (name)); }
		public static void LoadLevel (int index) { Engine.LoadLevel (index); }

		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL " + url);
			openedURLs.Add (url);
		}
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		readonly List<(string method, float next, float rate)> invokes = new List<(string, float, float)> ();
		readonly List<IEnumerator> coroutines = new List<IEnumerator> ();

		public static void print (object message) { Console.WriteLine (message); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			invokes.Add ((methodName, Time.time + time, repeatRate));
		}

		internal void RunInvokes ()
		{
			for (int i = 0; i < invokes.Count; i++)
				if (Time.time >= invokes [i].next) {
					invokes [i] = (invokes [i].method, invokes [i].next + invokes [i].rate, invokes [i].rate);
					Engine.Call (this, invokes [i].method);
				}
		}

		// Runs the routine to its first yield now, then a step a frame; a yielded WWW holds it until the request is done.
		public void StartCoroutine (string methodName)
		{
			if (Engine.Call (this, methodName) is IEnumerator routine) {
				coroutines.Add (routine);
				Step (routine);
			}
		}

		internal void StepCoroutines ()
		{
			foreach (IEnumerator routine in coroutines.ToArray ())
				if (!(routine.Current is WWW www) || www.isDone)
					Step (routine);
		}

		void Step (IEnumerator routine)
		{
			try {
				if (routine.MoveNext ())
					return;
			} catch (Exception e) {
				Console.WriteLine (e);
			}
			coroutines.Remove (routine);
		}
	}
}
