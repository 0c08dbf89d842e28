/*
 * Loads MainMenu and calls its handlers by message, checking the privacy panels, the
 * FirstTimeEntry pref, the opened URL, the Android exit call and the level load that Play
 * requests.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void PrivacyPolicyIsAcceptedOnceWithTheBoxTicked ()
	{
		Game.New ();
		Game.Load ("MainMenu");
		Assert.True (Scenes.Shown ("Panel_PrivacyPolicy"));
		Assert.False (Scenes.Shown ("Panel_PrivacyPolicyAccept"));
		GameObject box = GameObject.Find ("CheckBox");

		Game.Click ("PrivacyPolicy", "OnPrivacyCheckBoxButtonClick", box);
		// The first tick and OK only open the accept panel without saving; the pref is written on
		// the second pass, after Back.
		Game.Click ("PrivacyPolicy", "OnPrivacyOkButtonClick");
		Assert.Equal ("check_bar", box.GetComponent<UISprite> ().spriteName);
		Assert.True (Scenes.Shown ("Panel_PrivacyPolicyAccept"));
		Assert.False (PlayerPrefs.HasKey ("FirstTimeEntry"));

		Game.Click ("PrivacyPolicy", "OnPrivacyBackButtonClick");
		Assert.True (Scenes.Shown ("Panel_PrivacyPolicy"));
		Assert.False (Scenes.Shown ("Panel_PrivacyPolicyAccept"));

		Game.Click ("PrivacyPolicy", "OnPrivacyCheckBoxButtonClick", box);
		Game.Click ("PrivacyPolicy", "OnPrivacyOkButtonClick");
		Assert.Equal (1, PlayerPrefs.GetInt ("FirstTimeEntry"));
		Engine.Frames (2);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.False (Scenes.Shown ("Panel_PrivacyPolicy"));
		Assert.False (Scenes.Shown ("Panel_PrivacyPolicyAccept"));
	}

	[Fact]
	public void PrivacyLinkOpensThePolicyAndExitClosesTheApp ()
	{
		Game.New ();
		Game.Load ("MainMenu");
		Game.Click ("PrivacyPolicy", "OnPrivacyButtonClick");
		Game.Click ("PrivacyPolicy", "OnPrivacyExitButtonClick");
		Assert.Equal (new[] { "http://www.studio-site.example/links/privacy.aspx" }, Application.openedURLs);
		Assert.Equal (new[] { "com.games.apps.main.MainPanelActivity.exit_Activity()" }, AndroidJavaObject.calls);
	}

	[Fact]
	public void PlayLoadsDemoOnce ()
	{
		Game.New ();
		Game.Load ("MainMenu");
		Game.Click ("Controller_MainMenu", "Clicked_Play");
		// Load requests overwrite each other until the frame ends, so MainMenu staying loaded
		// shows the second Play click requested nothing; after the reload, Play works again.
		Application.LoadLevel ("MainMenu");
		Game.Click ("Controller_MainMenu", "Clicked_Play");
		Engine.Frame ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);

		Game.Click ("Controller_MainMenu", "Clicked_Play");
		Engine.Frame ();
		Assert.Equal ("Demo", Application.loadedLevelName);
	}
}
