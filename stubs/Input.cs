// Stand-in for Unity's input, screen and cameras. The host sets the axes, a key pressed or released for one frame,
// and the touches. A camera is orthographic: ScreenPointToRay starts on its view and runs along its forward.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Space, Escape, LeftArrow, RightArrow }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode> (), released = new HashSet<KeyCode> ();
		public static readonly List<Touch> touches = new List<Touch> ();
		public static bool multiTouchEnabled;

		public static float GetAxis (string axisName) { return axes.TryGetValue (axisName, out float v) ? v : 0; }
		public static bool GetKeyDown (KeyCode key) { return pressed.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return released.Contains (key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches [index]; }

		// For the host: what the player does.
		public static void SetAxis (string axisName, float value) { axes [axisName] = value; }
		public static void PressKey (KeyCode key) { pressed.Add (key); }
		public static void ReleaseKey (KeyCode key) { released.Add (key); }

		internal static void EndFrame ()
		{
			pressed.Clear ();
			released.Clear ();
		}

		internal static void Reset ()
		{
			EndFrame ();
			axes.Clear ();
			touches.Clear ();
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 1;

		public Ray ScreenPointToRay (Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 onView = new Vector3 ((position.x - Screen.width / 2) * unit, (position.y - Screen.height / 2) * unit, 0);
			return new Ray (transform.position + transform.rotation * onView, transform.forward);
		}
	}
}
