// The start: the game played through on the engine stand-in, as a player would, printing what each step shows.
using System;
using UnityEngine;

static class Program
{
	static bool Shown (string name) { return NGUITools.GetActive (GameObject.Find (name)); }
	static string Label (string name) { return GameObject.Find (name).GetComponent<UILabel> ().text; }

	static void Main ()
	{
		using (ScoreServer server = new ScoreServer ()) {
			Environment.SetEnvironmentVariable ("SCORE_SERVER", server.url);
			Scenes.Register ();
			Application.LoadLevel ("MainMenu");
			Engine.Frames (2);
			Console.WriteLine ("== " + Application.loadedLevelName + ": privacy policy shown: " + Shown ("Panel_PrivacyPolicy"));
			GameObject policy = GameObject.Find ("PrivacyPolicy"), box = GameObject.Find ("CheckBox");
			policy.SendMessage ("OnPrivacyButtonClick");
			policy.SendMessage ("OnPrivacyExitButtonClick");
			policy.SendMessage ("OnPrivacyCheckBoxButtonClick", box);
			policy.SendMessage ("OnPrivacyOkButtonClick");
			Console.WriteLine ("box " + box.GetComponent<UISprite> ().spriteName + ", OK: accept panel shown: " + Shown ("Panel_PrivacyPolicyAccept"));
			policy.SendMessage ("OnPrivacyBackButtonClick");
			policy.SendMessage ("OnPrivacyCheckBoxButtonClick", box);
			Console.WriteLine ("Back, box " + box.GetComponent<UISprite> ().spriteName + ": policy shown: " + Shown ("Panel_PrivacyPolicy"));
			policy.SendMessage ("OnPrivacyOkButtonClick");
			Engine.Frames (2);
			Console.WriteLine ("== " + Application.loadedLevelName + ": privacy policy shown: " + Shown ("Panel_PrivacyPolicy"));

			GameObject.Find ("Controller_MainMenu").SendMessage ("Clicked_Play");
			Engine.Frames (2);
			Console.WriteLine ("== Play: " + Application.loadedLevelName + ", time " + Label ("TimeLabel") + ", score " + Label ("ScoreLabel"));
			Transform player = GameObject.Find ("player").transform;
			Input.SetAxis ("Vertical", 1);
			string score = Label ("ScoreLabel");
			Scenes.PlayUntil (() => {
				if (Application.loadedLevelName == "Demo" && Label ("ScoreLabel") != score)
					Console.WriteLine ("at z " + player.position.z.ToString ("F0") + ", time " + Label ("TimeLabel") + ": score " + (score = Label ("ScoreLabel")));
				return Application.loadedLevelName != "Demo";
			}, 5000);
			Input.SetAxis ("Vertical", 0);
			Engine.Frame ();
			Console.WriteLine ("== " + Application.loadedLevelName + ": level complete shown: " + Shown ("GameCompletePanel") + ", game over shown: " + Shown ("GameOverPanel"));

			GameObject ui = GameObject.Find ("SubmitScoreUI");
			GameObject.Find ("NameText").GetComponent<UILabel> ().text = "Runner";
			ui.SendMessage ("character_id", GameObject.Find ("icon_7"));
			Console.WriteLine ("icon chosen: " + GameObject.Find ("Character").GetComponent<UISprite> ().spriteName);
			ui.SendMessage ("submitButtonClick");
			Console.WriteLine ("submit: " + Label ("NoticeBoardText"));
			Scenes.PlayUntil (() => Label ("NoticeBoardText") != "Submitting Score...", 500, 10);
			Console.WriteLine ("answer: " + Label ("NoticeBoardText") + "; the server keeps " + server.entries.Count + " entry");
			ui.SendMessage ("OnNextClick");
			Engine.Frames (2);
			Console.WriteLine ("== Next: " + Application.loadedLevelName + ", time " + Label ("TimeLabel"));
		}
	}
}
