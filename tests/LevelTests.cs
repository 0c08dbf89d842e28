/*
 * Drives the Demo and numbered level scenes frame by frame, feeding axes, keys and touches, and
 * checks the player, camera, HUD, animator flags and the scene that loads next. Each frame adds
 * 0.02 s times Time.timeScale to the clock, so 50 unpaused frames make one second. Game.New resets
 * the engine, prefs and input before each test.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	static Transform Player { get { return GameObject.Find ("player").transform; } }

	/// <summary>
	/// Level 0 starts at 03:40, 6 at 06:10 and 11 at 10:20; the saved SoundButton value becomes the
	/// player's volume, and hideplusOneButton with true, printed as True, is the only Android call.
	/// </summary>
	[Theory]
	[InlineData (0, "03:40", 1)]
	[InlineData (6, "06:10", 0)]
	[InlineData (11, "10:20", 0)]
	public void ALevelStartsWithItsTimeAndTheHud (int levelno, string time, int sound)
	{
		Game.New ();
		gameplay.levelno = levelno;
		PlayerPrefs.SetInt ("SoundButton", sound);
		Game.Load ("Demo");
		Assert.Equal (time, Scenes.Label ("TimeLabel"));
		Assert.Equal ("0", Scenes.Label ("ScoreLabel"));
		Assert.Equal (sound, Player.GetComponent<AudioSource> ().volume);
		Assert.Equal (new[] { "com.games.apps.main.MainPanelActivity.hideplusOneButton(True)" }, AndroidJavaObject.calls);
		Assert.False (Scenes.Shown ("GamePausePanel"));
		Assert.True (Scenes.Shown ("Resumepanel"));
	}

	[Fact]
	public void WhenTheTimeRunsOutTheGameIsOver ()
	{
		Game.New ();
		Game.Load ("Demo");
		// The ad counter is static and Game.New does not reset it, so only its growth by one is
		// checked.
		int ads = gamelogic_engine.show_fulladscounter;
		// 12000 frames are 240 s; the 03:40 clock is 220 s, so the game should end between 220 and
		// 222 s.
		Assert.True (Scenes.PlayUntil (() => Application.loadedLevelName == "GameOver", 12000));
		Assert.InRange (Time.time, 220, 222);
		Assert.True (gameplay.isGamOver);
		Assert.Equal (ads + 1, gamelogic_engine.show_fulladscounter);
	}

	/// <summary>
	/// 100 frames are 2 s of running. SmoothFollow aims 6 behind the player and lerps toward that
	/// spot, so the camera trails 6 to 8 behind; 10 frames (0.2 s) of Horizontal should turn him 20
	/// degrees, checked to one decimal.
	/// </summary>
	[Fact]
	public void TheVerticalAxisRunsTheHorizontalTurnsAndTheCameraFollows ()
	{
		Game.New ();
		Game.Load ("Demo");
		Transform camera = GameObject.Find ("Main Camera").transform;
		Input.SetAxis ("Vertical", 1);
		Engine.Frames (100);
		Assert.InRange (Player.position.z, 12, 15);
		Assert.InRange (camera.position.z, Player.position.z - 8, Player.position.z - 6);
		Input.SetAxis ("Horizontal", 1);
		Engine.Frames (10);
		Assert.Equal (20, Player.eulerAngles.y, 1);
		Assert.Equal ("Demo", Application.loadedLevelName);
	}

	/// <summary>
	/// Touches are screen pixels on the 800 by 480 screen. One second on the up button moves him 4
	/// to 6; 0.6 s on the right button turns him 90 degrees and sets preventrotation, so
	/// SmoothFollow stops updating the camera's heading.
	/// </summary>
	[Fact]
	public void OnAndroidTouchesOnTheHudButtonsRunAndTurn ()
	{
		Game.New ();
		Application.platform = RuntimePlatform.Android;
		Game.Load ("Demo");
		SmoothFollow follow = GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ();
		Input.touches.Add (new Touch { position = new Vector2 (688, 168) }); // upbutton
		Engine.Frames (50);
		Assert.InRange (Player.position.z, 4, 6);
		Assert.False (follow.preventrotation);
		Input.touches [0] = new Touch { position = new Vector2 (760, 108) }; // rightbutton
		Engine.Frames (30);
		Assert.Equal (90, Player.eulerAngles.y, 0);
		Assert.True (follow.preventrotation);
	}

	[Fact]
	public void FallingOffTheRoadEndsTheGame ()
	{
		Game.New ();
		Game.Load ("Demo");
		// Moved to x = 20, off the road, the level should stay loaded for 20 frames and GameOver
		// should follow within 20 more.
		Player.position = new Vector3 (20, 0, 10);
		Engine.Frames (20);
		Assert.Equal ("Demo", Application.loadedLevelName);
		Assert.True (Scenes.PlayUntil (() => Application.loadedLevelName == "GameOver", 20));
		Assert.True (gameplay.isGamOver);
	}

	/// <summary>
	/// The ledge's top and the hand target both sit at y = 2, so after a Space release and 80
	/// frames (1.6 s) he should stand on it at z = 4.5, with Dude still his child.
	/// </summary>
	[Fact]
	public void SpaceBeforeALedgeClimbsOntoIt ()
	{
		Game.New ();
		Game.Load ("Demo");
		GameObject ledge = Scenes.Box ("ledge", new Vector3 (0, 1, 4.5f), new Vector3 (6, 2, 1), "jumpgrab");
		Scenes.Child ("righthandtrans", ledge, new Vector3 (0, 1, 0));
		Input.ReleaseKey (KeyCode.Space);
		Engine.Frames (80);
		Assert.Equal (2, Player.position.y, 3);
		Assert.Equal (4.5f, Player.position.z, 3);
		Assert.Same (Player, GameObject.Find ("Dude").transform.parent);
		Assert.Equal ("Demo", Application.loadedLevelName);
	}

	/// <summary>
	/// One frame after the release should enter Jump with SimpleJump set; 30 frames (0.6 s) later
	/// the flag is clear and he is back at y = 0.
	/// </summary>
	[Fact]
	public void SpaceWithNothingAheadJumpsAndRunsOn ()
	{
		Game.New ();
		Game.Load ("Demo");
		Animator anim = GameObject.Find ("Dude").GetComponent<Animator> ();
		Input.ReleaseKey (KeyCode.Space);
		Engine.Frame ();
		Assert.True (anim.GetCurrentAnimatorStateInfo (0).IsName ("Base Layer.Jump"));
		Assert.True (anim.GetBool ("SimpleJump"));
		Engine.Frames (30);
		Assert.False (anim.GetBool ("SimpleJump"));
		Assert.Equal (0, Player.position.y, 3);
	}

	/// <summary>
	/// The wall's top is at y = 1 and jogposition sits at world (0, 1, 6); he should end at z = 6
	/// but at y = 0, the height he left from.
	/// </summary>
	[Fact]
	public void SpaceBeforeALowObstacleVaultsItAndLandsAtTheHeightItLeft ()
	{
		Game.New ();
		Game.Load ("Demo");
		GameObject wall = Scenes.Box ("wall", new Vector3 (0, 0.5f, 4.5f), new Vector3 (6, 1, 1), "joging");
		Scenes.Child ("jogposition", wall, new Vector3 (0, 0.5f, 1.5f));
		Input.ReleaseKey (KeyCode.Space);
		Engine.Frames (60);
		Assert.Equal (6, Player.position.z, 3);
		Assert.Equal (0, Player.position.y, 3);
		Assert.Equal ("Demo", Application.loadedLevelName);
	}

	/// <summary>
	/// Once Slide is set he should keep sliding with the axis at 0 until SlideExit clears it,
	/// ending between z 13 and 15, near the exit box's front at 14.5.
	/// </summary>
	[Fact]
	public void BetweenSlideEnterAndSlideExitThePlayerSlidesOnHisOwn ()
	{
		Game.New ();
		Game.Load ("Demo");
		Scenes.Box ("in", new Vector3 (0, 1, 5), new Vector3 (6, 2, 1), "SlideEnter", true);
		Scenes.Box ("out", new Vector3 (0, 1, 15), new Vector3 (6, 2, 1), "SlideExit", true);
		Animator anim = GameObject.Find ("Dude").GetComponent<Animator> ();
		Input.SetAxis ("Vertical", 1);
		Assert.True (Scenes.PlayUntil (() => anim.GetBool ("Slide"), 100));
		Input.SetAxis ("Vertical", 0);
		Assert.True (Scenes.PlayUntil (() => !anim.GetBool ("Slide"), 200));
		Assert.InRange (Player.position.z, 13, 15);
		Engine.Frames (50);
		Assert.Equal ("Demo", Application.loadedLevelName);
	}

	[Fact]
	public void ThePlayerRidesAMovingPlatform ()
	{
		Game.New ();
		Game.Load ("Demo");
		GameObject platform = Scenes.Box ("platform", new Vector3 (0, -0.5f, 8), new Vector3 (4, 1, 4));
		Scenes.Box ("ride", new Vector3 (0, 1, 8), new Vector3 (4, 2, 4), "MoveTrigerEnter", true).transform.parent = platform.transform;
		Transform camera = GameObject.Find ("Main Camera").transform;
		Input.SetAxis ("Vertical", 1);
		// Moving the platform 1 in x should carry him, and the camera parented to him, the same
		// distance without a frame passing; running off unparents both.
		Assert.True (Scenes.PlayUntil (() => Player.parent == platform.transform, 100));
		Assert.Same (Player, camera.parent);
		float x = Player.position.x;
		platform.transform.position += new Vector3 (1, 0, 0);
		Assert.Equal (x + 1, Player.position.x, 3);
		Assert.True (Scenes.PlayUntil (() => Player.parent == null, 100));
		Assert.Null (camera.parent);
	}

	[Fact]
	public void ALiftCarriesThePlayerAfterAGrabAndGoesBackWhenHeGetsOff ()
	{
		Game.New ();
		Game.Load ("Demo");
		GameObject lift = Scenes.Box ("lift", new Vector3 (0, 1, 4.5f), new Vector3 (6, 2, 1), "jumpgrab");
		Scenes.Child ("righthandtrans", lift, new Vector3 (0, 1, 0));
		Scenes.Box ("on", new Vector3 (0, 2, 3), new Vector3 (6, 4, 4), "MoveTrigerEnterver", true).transform.parent = lift.transform;
		Scenes.Box ("off", new Vector3 (0, 8, 4.5f), new Vector3 (6, 1, 2), "MoveTrigerExitver", true);
		quadmovement2 rising = lift.AddComponent<quadmovement2> ();
		rising.enabled = false;
		Engine.Frame ();
		Input.ReleaseKey (KeyCode.Space);
		Assert.True (Scenes.PlayUntil (() => rising.enabled, 100));
		Assert.Same (lift.transform, Player.parent);
		// At quadmovement2's default speed of 2, 25 frames (0.5 s) raise the lift from y = 1 to 2
		// and him from 2 to 3.
		Engine.Frames (25);
		Assert.Equal (2, lift.transform.position.y, 1);
		Assert.Equal (3, Player.position.y, 1);
		// The off trigger should disable the rise, send the lift back to y = 1 and unparent him.
		Assert.True (Scenes.PlayUntil (() => !rising.enabled, 200));
		Assert.Equal (1, lift.transform.position.y, 3);
		Assert.Null (Player.parent);
	}

	[Fact]
	public void PickUpsAddToTheScoreOnceAndAreTaken ()
	{
		Game.New ();
		Game.Load ("Demo");
		Input.SetAxis ("Vertical", 1);
		Assert.True (Scenes.PlayUntil (() => gameplay.score == 100, 500));
		// A destroyed object leaves only at the end of a frame, so one more frame passes before
		// each Find expects null.
		Engine.Frame ();
		Assert.Null (GameObject.Find ("coin1"));
		Assert.True (Scenes.PlayUntil (() => gameplay.score != 100, 500));
		Assert.Equal (200, gameplay.score);
		Assert.True (Scenes.PlayUntil (() => gameplay.score != 200, 500));
		// The third pickup, the shield, adds 500.
		Assert.Equal (700, gameplay.score);
		Engine.Frame ();
		Assert.Null (GameObject.Find ("shield"));
		Assert.Equal ("700", Scenes.Label ("ScoreLabel"));
	}

	/// <summary>
	/// From z = 186 he should reach the end; GH holds 15 entries, and finishing level 3 sets index
	/// 3 to 1, while level 15 leaves all at 0.
	/// </summary>
	[Theory]
	[InlineData (3, true)]
	[InlineData (15, false)]
	public void ReachingTheEndCompletesTheLevelAndUnlocksTheNextBelow15 (int levelno, bool marked)
	{
		Game.New ();
		gameplay.levelno = levelno;
		Game.Load ("level" + levelno);
		int ads = gamelogic_engine.show_fulladscounter;
		Player.position = new Vector3 (0, 0, 186);
		Input.SetAxis ("Vertical", 1);
		Assert.True (Scenes.PlayUntil (() => Application.loadedLevelName == "GameOver", 200));
		Assert.True (gameplay.isGameComplete);
		Assert.Equal (ads + 1, gamelogic_engine.show_fulladscounter);
		int[] unlocked = new int [15];
		if (marked)
			unlocked [levelno] = 1;
		Assert.Equal (unlocked, PlayerPrefsX.GetIntArray ("GH"));
	}

	[Fact]
	public void PauseStopsTheClockAndResumeRestartsIt ()
	{
		Game.New ();
		Game.Load ("Demo");
		Game.Click ("player", "OnPauseClick");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Scenes.Shown ("GamePausePanel"));
		Assert.False (Scenes.Shown ("leftbutton") || Scenes.Shown ("jumpbutton") || Scenes.Shown ("Resumepanel"));
		// timeScale 0 makes each frame's deltaTime 0, so the clock holds at 03:40; after resume,
		// 210 frames add 4.2 s and it reads 03:36.
		Engine.Frames (200);
		Assert.Equal ("03:40", Scenes.Label ("TimeLabel"));
		Game.Click ("player", "OnResumeClick");
		Assert.Contains ("com.games.apps.main.MainPanelActivity.hideStickeez()", AndroidJavaObject.calls);
		Assert.True (Scenes.Shown ("leftbutton") && Scenes.Shown ("jumpbutton") && Scenes.Shown ("Resumepanel"));
		Assert.False (Scenes.Shown ("GamePausePanel"));
		Engine.Frames (210);
		Assert.Equal ("03:36", Scenes.Label ("TimeLabel"));
	}

	[Fact]
	public void EscapePausesEvenOverAGapAndFromThePauseLeavesForTheMainMenu ()
	{
		Game.New ();
		Game.Load ("Demo");
		// With a gap under him Escape should still pause; a second Escape from the pause loads
		// MainMenu at that frame's end.
		GameObject.Find ("road").transform.position += new Vector3 (0, 0, 5); // a gap under him
		Input.PressKey (KeyCode.Escape);
		Engine.Frame ();
		Assert.Equal (0, Time.timeScale);
		Assert.True (Scenes.Shown ("GamePausePanel"));
		Input.PressKey (KeyCode.Escape);
		Engine.Frame ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ReplayReloadsTheLevelAndMainMenuLeavesIt ()
	{
		Game.New ();
		Game.Load ("level4");
		Game.Click ("player", "OnPauseClick");
		Game.Click ("player", "OnReplayClick");
		// Two frames: the first ends with the pending load, the second runs the new scene's Start.
		Engine.Frames (2);
		Assert.Equal ("level4", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
		Assert.True (Scenes.Shown ("Resumepanel"));
		Game.Click ("player", "OnMainMenuClick");
		Engine.Frame ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}
}
