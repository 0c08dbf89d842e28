// The start: the game played through on the engine stand-in, as a player would, printing what each step shows.
using System;
using UnityEngine;

static class Program
{
	static void Main ()
	{
		using (ScoreServer server = new ScoreServer ()) {
			// Set before any scene is built, pointing SCORE_SERVER at the local score server that
			// this using block disposes at the end.
			Environment.SetEnvironmentVariable ("SCORE_SERVER", server.url);
			Scenes.Register ();
			// LoadLevel only marks MainMenu pending. The first frame builds it at its end, and the
			// second runs the new behaviours' Start and Update, so the panels are in place before
			// they are read.
			Application.LoadLevel ("MainMenu");
			Engine.Frames (2);
			Console.WriteLine ("== " + Application.loadedLevelName + ": privacy policy shown: " + Scenes.Shown ("Panel_PrivacyPolicy"));
			// Both are found while active, since Find skips inactive objects. The kept references
			// still work after their panels are hidden.
			GameObject policy = GameObject.Find ("PrivacyPolicy"), box = GameObject.Find ("CheckBox");
			policy.SendMessage ("OnPrivacyButtonClick");
			policy.SendMessage ("OnPrivacyExitButtonClick");
			// The box goes in as the message argument, which is passed only to a handler that
			// declares a parameter.
			policy.SendMessage ("OnPrivacyCheckBoxButtonClick", box);
			policy.SendMessage ("OnPrivacyOkButtonClick");
			Console.WriteLine ("box " + box.GetComponent<UISprite> ().spriteName + ", OK: accept panel shown: " + Scenes.Shown ("Panel_PrivacyPolicyAccept"));
			policy.SendMessage ("OnPrivacyBackButtonClick");
			policy.SendMessage ("OnPrivacyCheckBoxButtonClick", box);
			Console.WriteLine ("Back, box " + box.GetComponent<UISprite> ().spriteName + ": policy shown: " + Scenes.Shown ("Panel_PrivacyPolicy"));
			policy.SendMessage ("OnPrivacyOkButtonClick");
			Engine.Frames (2);
			Console.WriteLine ("== " + Application.loadedLevelName + ": privacy policy shown: " + Scenes.Shown ("Panel_PrivacyPolicy"));

			GameObject.Find ("Controller_MainMenu").SendMessage ("Clicked_Play");
			Engine.Frames (2);
			Console.WriteLine ("== Play: " + Application.loadedLevelName + ", time " + Scenes.Label ("TimeLabel") + ", score " + Scenes.Label ("ScoreLabel"));
			Transform player = GameObject.Find ("player").transform;
			Input.SetAxis ("Vertical", 1);
			string score = Scenes.Label ("ScoreLabel");
			// Runs up to 5000 frames, which is 100 seconds of game time at 0.02 s a frame. It
			// prints the z position each time the Demo score label changes and stops once another
			// level is loaded.
			Scenes.PlayUntil (() => {
				if (Application.loadedLevelName == "Demo" && Scenes.Label ("ScoreLabel") != score)
					Console.WriteLine ("at z " + player.position.z.ToString ("F0") + ", time " + Scenes.Label ("TimeLabel") + ": score " + (score = Scenes.Label ("ScoreLabel")));
				return Application.loadedLevelName != "Demo";
			}, 5000);
			Input.SetAxis ("Vertical", 0);
			Engine.Frame ();
			Console.WriteLine ("== " + Application.loadedLevelName + ": level complete shown: " + Scenes.Shown ("GameCompletePanel") + ", game over shown: " + Scenes.Shown ("GameOverPanel"));

			GameObject ui = GameObject.Find ("SubmitScoreUI");
			GameObject.Find ("NameText").GetComponent<UILabel> ().text = "Runner";
			ui.SendMessage ("character_id", GameObject.Find ("icon_7"));
			Console.WriteLine ("icon chosen: " + GameObject.Find ("Character").GetComponent<UISprite> ().spriteName);
			ui.SendMessage ("submitButtonClick");
			Console.WriteLine ("submit: " + Scenes.Label ("NoticeBoardText"));
			// Sleeps 10 ms of real time a frame for up to 500 frames, so the request to the local
			// server can finish. A coroutine waiting on a WWW resumes only once it is done.
			Scenes.PlayUntil (() => Scenes.Label ("NoticeBoardText") != "Submitting Score...", 500, 10);
			Console.WriteLine ("answer: " + Scenes.Label ("NoticeBoardText") + "; the server keeps " + server.entries.Count + " entry");
			ui.SendMessage ("OnNextClick");
			Engine.Frames (2);
			Console.WriteLine ("== Next: " + Application.loadedLevelName + ", time " + Scenes.Label ("TimeLabel"));
		}
	}
}
