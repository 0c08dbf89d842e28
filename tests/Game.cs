using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The game as the start runs it: the engine stand-in afresh, the example's scenes registered.
static class Game
{
	/// <summary>
	/// Every test starts here. The engine and gameplay's fields are static, which is also why tests
	/// run one at a time.
	/// </summary>
	public static void New ()
	{
		Engine.Reset ();
		Scenes.Register ();
		gameplay.score = 0;
		gameplay.levelno = 0;
	}

	// Loads the scene and runs its first frame (Start).
	public static void Load (string scene)
	{
		Application.LoadLevel (scene);
		Engine.Frames (2);
	}

	public static void Click (string target, string message, object value = null) { GameObject.Find (target).SendMessage (message, value); }
}
