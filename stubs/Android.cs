// Stand-in for the app's Android activity (com.games.apps.main.MainPanelActivity: ads, the Google Play leaderboard,
// the app's exit), reached through Unity's AndroidJavaClass and AndroidJavaObject: each Call is printed and kept.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public static readonly List<string> calls = new List<string> ();
		protected readonly string className;

		public AndroidJavaObject (string className) { this.className = className; }

		/// <summary>
		/// In this stub Call only prints and records the call; Unity's AndroidJavaObject invokes
		/// the named Java method.
		/// </summary>
		public void Call (string methodName, params object[] args)
		{
			string call = className + "." + methodName + "(" + string.Join (", ", args) + ")";
			Console.WriteLine (call);
			calls.Add (call);
		}

		/// <summary>
		/// Dispose does nothing here, while Unity's releases the Java object reference.
		/// </summary>
		public void Dispose () { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }

		// The class's static instance (the activity's ctx).
		public T GetStatic<T> (string fieldName) where T : AndroidJavaObject { return (T)new AndroidJavaObject (className); }
	}
}
