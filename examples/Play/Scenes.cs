// The game's scenes in build order, built in code as Unity's scene files would be: MainMenu, Demo and level1..level15
// (one gameplay layout), GameOver. Names and tags are the ones the scripts use; art is blank (empty textures and clips).
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Build order fixes the indexes that LoadLevel(int) uses: MainMenu is 0, Demo 1, level1 to
	/// level15 are 2 to 16, and GameOver is 17. Demo and every level share one builder.
	/// </summary>
	public static void Register ()
	{
		Engine.AddScene ("MainMenu", MainMenu);
		Engine.AddScene ("Demo", Level);
		for (int i = 1; i <= 15; i++)
			Engine.AddScene ("level" + i, Level);
		Engine.AddScene ("GameOver", GameOver);
	}

	// Runs frames until done() holds or maxFrames have run, waiting sleepMs of real time a frame (for the network).
	public static bool PlayUntil (Func<bool> done, int maxFrames, int sleepMs = 0)
	{
		// done() is tested before each frame, so nothing runs if it already holds. The return
		// tests it once more and gives false when maxFrames ran out first.
		for (int i = 0; i < maxFrames && !done (); i++) {
			Engine.Frame ();
			Thread.Sleep (sleepMs);
		}
		return done ();
	}

	/// <summary>
	/// Find skips inactive objects, so a hidden object reaches GetActive as null.
	/// </summary>
	public static bool Shown (string name) { return NGUITools.GetActive (GameObject.Find (name)); }
	/// <summary>
	/// Throws NullReferenceException if the object is inactive or missing, since Find then gives
	/// null.
	/// </summary>
	public static string Label (string name) { return GameObject.Find (name).GetComponent<UILabel> ().text; }

	/// <summary>
	/// Parenting keeps the world pose, so localPosition has to be set after the parent, not before.
	/// </summary>
	public static GameObject Child (string name, GameObject parent, Vector3 localPosition = default)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = localPosition;
		return go;
	}

	// A box collider placed as a level designer would: its top at y + size.y / 2.
	public static GameObject Box (string name, Vector3 position, Vector3 size, string tag = "Untagged", bool isTrigger = false)
	{
		GameObject go = new GameObject (name) { tag = tag };
		go.transform.position = position;
		Collider box = go.AddComponent<Collider> ();
		box.size = size;
		box.isTrigger = isTrigger;
		return go;
	}

	static void MainMenu ()
	{
		new GameObject ("PrivacyPolicy").AddComponent<PrivacyPolicy> ();
		Child ("CheckBox", new GameObject ("Panel_PrivacyPolicy")).AddComponent<UISprite> ().spriteName = "check_sign";
		new GameObject ("Panel_PrivacyPolicyAccept");
		new GameObject ("Controller_MainMenu").AddComponent<Controller_MainMenu> ();
	}

	static void Level ()
	{
		// The road at y -0.5 with height 1 spans y -1 to 0, so its top is y 0. Along z it spans 0
		// to 200.
		Box ("road", new Vector3 (0, -0.5f, 100), new Vector3 (6, 1, 200));
		GameObject player = new GameObject ("player") { tag = "Player" };
		player.transform.position = new Vector3 (0, 0, 2);
		// With center (0,1,0) and the default height 2, the controller's box spans y 0 to 2, so
		// its bottom rests exactly on the road's top.
		player.AddComponent<CharacterController> ().center = new Vector3 (0, 1, 0);
		player.AddComponent<AudioSource> ();
		// Each key is a bool parameter, and setting it true moves the animator into the paired
		// state.
		Child ("Dude", player).AddComponent<Animator> ().controller = new Dictionary<string, string> {
			{ "SimpleJump", "Base Layer.Jump" }, { "Jump", "Base Layer.JumpUp" },
			{ "Jog", "Base Layer.JogJump" }, { "RunJumptoleft", "Base Layer.Obstaclejump" } };
		GameObject follow = Child ("follow", player, new Vector3 (0, 2, 0));
		gameplay game = player.AddComponent<gameplay> ();
		game.follow = follow;
		game.scorelabel = new Texture ();
		game.Timelabel = new Texture ();
		game.gameplaybgsound = new AudioClip ();
		game.buttonsound = new AudioClip ();

		GameObject mainCamera = new GameObject ("Main Camera");
		mainCamera.transform.position = new Vector3 (0, 4, -4);
		mainCamera.AddComponent<Camera> ();
		mainCamera.AddComponent<SmoothFollow> ().target = follow.transform;

		// The HUD: an orthographic camera far from the level, its buttons one unit in front of it.
		GameObject hud = new GameObject ("hudCamera");
		// x 500 keeps the HUD buttons far from the road, which spans x -3 to 3, so casts near the
		// level never meet them.
		hud.transform.position = new Vector3 (500, 0, 0);
		hud.AddComponent<Camera> ();
		string[] buttons = { "leftbutton", "rightbutton", "upbutton", "downbutton", "jumpbutton" };
		// One x, y pair per button, in the order of the names above.
		float[,] at = { { 0.9f, -0.55f }, { 1.5f, -0.55f }, { 1.2f, -0.3f }, { 1.2f, -0.8f }, { -1.2f, -0.55f } };
		for (int i = 0; i < buttons.Length; i++)
			Child (buttons [i], hud, new Vector3 (at [i, 0], at [i, 1], 1)).AddComponent<Collider> ().size = new Vector3 (0.2f, 0.2f, 0.2f);
		new GameObject ("GamePausePanel");
		new GameObject ("Resumepanel");
		new GameObject ("TimeLabel").AddComponent<UILabel> ();
		new GameObject ("ScoreLabel").AddComponent<UILabel> ();

		// Coins and the shield are 1-unit trigger boxes on the road's centre line at z 20, 40 and
		// 60, where the player starts at x 0.
		Box ("coin1", new Vector3 (0, 1, 20), new Vector3 (1, 1, 1), "Untagged", true).AddComponent<coinmanagement> ();
		Box ("coin2", new Vector3 (0, 1, 40), new Vector3 (1, 1, 1), "Untagged", true).AddComponent<coinmanagement> ();
		Box ("shield", new Vector3 (0, 1, 60), new Vector3 (1, 1, 1), "Untagged", true).AddComponent<coinmanagement> ();
		// The end trigger is as wide as the road (x -3 to 3) and spans z 189.5 to 190.5, so a
		// player running up the road can't pass it.
		Box ("end", new Vector3 (0, 1, 190), new Vector3 (6, 2, 1), "generate", true);
	}

	static void GameOver ()
	{
		GameObject ui = new GameObject ("SubmitScoreUI");
		ui.AddComponent<AudioSource> ();
		SubmitScoreUI submit = ui.AddComponent<SubmitScoreUI> ();
		submit.bgsound = new AudioClip ();
		submit.buttonsound = new AudioClip ();
		new GameObject ("GameCompletePanel");
		new GameObject ("GameOverPanel");
		new GameObject ("NextButton").transform.localPosition = new Vector3 (1, -1, 0);
		new GameObject ("ReplayButton").transform.localPosition = new Vector3 (-1, -1, 0);
		// NameText sits under NameSprite, so hiding the sprite hides the label too.
		Child ("NameText", new GameObject ("NameSprite")).AddComponent<UILabel> ().text = "Enter Name";
		new GameObject ("DefaultNameText").AddComponent<UILabel> ();
		new GameObject ("NoticeBoardText").AddComponent<UILabel> ();
		new GameObject ("EditName");
		new GameObject ("SubmitButton");
		new GameObject ("OkName");
		new GameObject ("ScoreText");
		new GameObject ("Character").AddComponent<UISprite> ().spriteName = "character_1";
		GameObject icons = new GameObject ("Icon List");
		// Ten icons, icon_1 to icon_10, under Icon List, each found by its own name.
		for (int i = 1; i <= 10; i++)
			Child ("icon_" + i, icons);
	}
}
