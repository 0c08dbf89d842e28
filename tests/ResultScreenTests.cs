/*
 * Brings up the GameOver result screen after a completed or lost level, posts scores to a local
 * ScoreServer and checks the panels, the leaderboard call, the saved prefs, the form fields the
 * server receives and the result buttons. The constructor points SCORE_SERVER at that server, so
 * each WWW post reaches it; xUnit builds a new instance, and so a new server on a free port, for
 * each test, and Dispose closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultScreenTests : IDisposable
{
	readonly ScoreServer server = new ScoreServer ();
	UILabel notice;

	public ResultScreenTests () { Environment.SetEnvironmentVariable ("SCORE_SERVER", server.url); }
	public void Dispose () { server.Dispose (); }

	// The GameOver scene after a level, with what the player saved before (if anything).
	void Result (bool complete, int score, int levelno = 1, Action saved = null)
	{
		Game.New ();
		saved?.Invoke ();
		gameplay.isGameComplete = complete;
		gameplay.isGamOver = !complete;
		gameplay.score = score;
		gameplay.levelno = levelno;
		// The load runs at the end of the first frame, so the scene's objects can be found only
		// after it; the second frame runs their Start.
		Application.LoadLevel ("GameOver");
		Engine.Frame ();
		notice = GameObject.Find ("NoticeBoardText").GetComponent<UILabel> ();
		Engine.Frame ();
	}

	void Submit (string name)
	{
		GameObject.Find ("NameText").GetComponent<UILabel> ().text = name;
		Game.Click ("SubmitScoreUI", "submitButtonClick");
	}

	// The entry the score server kept, once the screen has its answer.
	Dictionary<string, string> Answer ()
	{
		// Waits, within the frames PlayUntil allows, for the notice to leave the submitting text;
		// Single also asserts the server kept exactly one entry.
		Assert.True (Scenes.PlayUntil (() => notice.text != "Submitting Score...", 500, 10));
		return server.entries.Single ();
	}

	[Fact]
	public void ACompletionThatBeatsTheBestScoreGoesToTheLeaderboard ()
	{
		Result (true, 1700);
		Assert.True (Scenes.Shown ("GameCompletePanel"));
		Assert.False (Scenes.Shown ("GameOverPanel"));
		Assert.Contains ("com.games.apps.main.MainPanelActivity.submitScoreOnGBoard(1700, Best Score)", AndroidJavaObject.calls);
	}

	[Fact]
	public void AGameOverOrAScoreBelowTheBestIsNotPostedAndKeepsTheBest ()
	{
		Result (false, 1700);
		Assert.True (Scenes.Shown ("GameOverPanel"));
		Assert.False (Scenes.Shown ("GameCompletePanel"));
		Assert.DoesNotContain (AndroidJavaObject.calls, c => c.Contains ("submitScoreOnGBoard"));
		// A saved best of 5000 beats 1700, so no leaderboard call is made and submitting keeps
		// ScoreId at 5000; Answer lets the post finish before the server closes.
		Result (true, 1700, 1, () => PlayerPrefs.SetString ("ScoreId", "5000"));
		Assert.DoesNotContain (AndroidJavaObject.calls, c => c.Contains ("submitScoreOnGBoard"));
		Submit ("Ann");
		Assert.Equal ("5000", PlayerPrefs.GetString ("ScoreId"));
		Answer ();
	}

	[Theory]
	[InlineData (999, "1")]
	[InlineData (1000, "2")]
	[InlineData (2999, "3")]
	[InlineData (3000, "4")]
	[InlineData (5000, "5")]
	public void TheStarsFollowTheScore (int score, string star)
	{
		Result (true, score);
		Submit ("Ann");
		Assert.Equal (star, Answer () ["star"]);
	}

	[Fact]
	public void TheNameAndScoreAreSavedAndSentToTheScoreServer ()
	{
		Result (true, 1700);
		Submit ("Ann");
		// The notice changes only when the background post completes, so right after the click it
		// still reads the submitting text.
		Assert.Equal ("Submitting Score...", notice.text);
		Assert.Equal ("Ann", PlayerPrefs.GetString ("NameId"));
		Assert.Equal ("1700", PlayerPrefs.GetString ("ScoreId"));
		Dictionary<string, string> entry = Answer ();
		Assert.Equal ("Submit Score Successfully!!!", notice.text);
		Assert.Equal (("GAME_ID", "Ann", "1700", SystemInfo.deviceUniqueIdentifier), (entry ["gameid"], entry ["name"], entry ["score"], entry ["uid"]));
		Assert.Equal ("Ann", Scenes.Label ("DefaultNameText"));
		Assert.False (Scenes.Shown ("NameSprite") || Scenes.Shown ("SubmitButton") || Scenes.Shown ("Icon List"));
	}

	[Fact]
	public void WithoutANameNothingIsSent ()
	{
		Result (true, 1700);
		// The placeholder name counts as none: PlayUntil with a false condition just plays out its
		// frames, and nothing should reach the server while the notice stays hidden.
		Submit ("Enter Name");
		Scenes.PlayUntil (() => false, 20, 10);
		Assert.Empty (server.entries);
		Assert.False (Scenes.Shown ("NoticeBoardText"));
	}

	[Fact]
	public void WhenTheServerCannotBeReachedThePlayerIsToldToTryLater ()
	{
		Result (true, 1700);
		// Closing the listener makes the post fail, which should give the try-later notice.
		server.Dispose ();
		Submit ("Ann");
		Assert.True (Scenes.PlayUntil (() => notice.text != "Submitting Score...", 500, 10));
		Assert.Equal ("Please try after sometime...", notice.text);
	}

	[Fact]
	public void TheChosenIconIsShownAndSent ()
	{
		Result (true, 1700);
		// The icon object passed picks the sprite character_7 and the iconid 7.
		Game.Click ("SubmitScoreUI", "character_id", GameObject.Find ("icon_7"));
		Assert.Equal ("character_7", GameObject.Find ("Character").GetComponent<UISprite> ().spriteName);
		Submit ("Ann");
		Assert.Equal ("7", Answer () ["iconid"]);
	}

	[Fact]
	public void ASavedNameIsShownInPlaceOfTheNameField ()
	{
		Result (true, 1700, 1, () => PlayerPrefs.SetString ("NameId", "Ann"));
		Assert.Equal ("Ann", Scenes.Label ("DefaultNameText"));
		Assert.False (Scenes.Shown ("NameSprite"));
	}

	[Fact]
	public void NextReplayAndMainMenuLeaveTheResultScreen ()
	{
		Result (true, 1700, 4);
		Game.Click ("SubmitScoreUI", "OnNextClick");
		Engine.Frame ();
		Assert.Equal ((5, "level5"), (gameplay.levelno, Application.loadedLevelName));
		Assert.Contains ("com.games.apps.main.MainPanelActivity.hideStickeez()", AndroidJavaObject.calls);
		Result (false, 1700, 4);
		Game.Click ("SubmitScoreUI", "OnReplayClick");
		Engine.Frame ();
		Assert.Equal ("level4", Application.loadedLevelName);
		Assert.False (gameplay.isGamOver);
		Result (false, 1700, 4);
		Game.Click ("SubmitScoreUI", "OnMainMenuClick");
		Engine.Frame ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void AfterTheLastLevelReplayTakesThePlaceOfNext ()
	{
		// At level 15 Next is hidden and Replay is moved to (1, -1, 0).
		Result (true, 1700, 15);
		Assert.False (Scenes.Shown ("NextButton"));
		Assert.Equal (new Vector3 (1, -1, 0), GameObject.Find ("ReplayButton").transform.localPosition);
	}
}
