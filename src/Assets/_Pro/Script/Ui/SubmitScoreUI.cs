/*
 * Drives the end-of-level score screen. Start caches every scene object the handlers use, loads
 * the saved name and best score from PlayerPrefs, and shows the game-over or game-complete panel
 * based on gameplay's static flags. On a new best it passes the score to the native Android
 * activity and derives a star rating. The button handlers let the player edit a name.
 * submitButtonClick saves name and best, then calls score(), whose form the submitscore coroutine
 * posts, reporting the outcome on NoticeBoardText. The remaining handlers load the main menu,
 * replay the level or advance to the next one.
 */
using System;
using System.Collections;
using UnityEngine;
public class SubmitScoreUI: MonoBehaviour {

WWWForm score_Postdata;
WWW W_submit_score;
string ApplicationID="GAME_ID",StarId="5",IconId="1";
private	string 	ScoreId="0",NameId="Enter Name";
private	string DeviceUniqueID;
private	GameObject Character,ScoreText,NameSprite,NameText,EditButton,
DefaultNameText,NoticeBoardText,SubmitButton,IconList,Panel_Score,OkName,GameCompletePanel,GameOverPanel;
bool Response;

public AudioClip bgsound,buttonsound;
GameObject nextbutton,replaybutton;

	
	
	void Start ()
	{
		
		nextbutton=GameObject.Find("NextButton");
		replaybutton=GameObject.Find("ReplayButton");
		// After completing level 15 the replay button takes the next button's place and next is
		// hidden, so OnNextClick can't try to load a level past 15.
		if(gameplay.levelno==15&&gameplay.isGameComplete)
		{
		replaybutton.transform.localPosition=nextbutton.transform.localPosition;
		nextbutton.SetActive(false);
		}
			
		
		// The first run stores the "Enter Name" placeholder; later runs overwrite the field with
		// the saved name.
		if(!PlayerPrefs.HasKey ("NameId"))
		{
		PlayerPrefs.SetString("NameId",NameId);
		}
		else
		{
		NameId=PlayerPrefs.GetString("NameId");	
		}	
		
		// Same pattern for the best score, kept as a string and parsed with Convert where it is
		// compared.
		if(!PlayerPrefs.HasKey ("ScoreId"))
		{
		PlayerPrefs.SetString("ScoreId",ScoreId);
		}
		else
		{
		ScoreId=PlayerPrefs.GetString("ScoreId");	
		}
		
		DeviceUniqueID=SystemInfo.deviceUniqueIdentifier;
		NameSprite=GameObject.Find("NameSprite");
		NameText=GameObject.Find("NameText");
		NoticeBoardText=GameObject.Find("NoticeBoardText");
		EditButton=GameObject.Find("EditName");
		Character=GameObject.Find("Character");
		// Integer Random.Range excludes its upper bound, so the default icon is 1 to 10.
		IconId=UnityEngine.Random.Range(1,11).ToString();

		ScoreText=GameObject.Find("ScoreText");
		SubmitButton=GameObject.Find("SubmitButton");
		NGUITools.SetActive(NoticeBoardText,false);
		DefaultNameText=GameObject.Find("DefaultNameText");
		IconList=GameObject.Find("Icon List");
		OkName=GameObject.Find("OkName");
		NGUITools.SetActive(OkName,false);
		// A real saved name is shown as a fixed label. With the placeholder, the entry sprite
		// stays visible and the label and edit button are hidden.
		if(NameId!="Enter Name")
		{
		DefaultNameText.GetComponent<UILabel>().text=NameId;
		NGUITools.SetActive(NameSprite,false);
		
		}
		else
		{
		NGUITools.SetActive(DefaultNameText,false);
		NGUITools.SetActive(EditButton,false);
		
		}
		GameCompletePanel=GameObject.Find("GameCompletePanel");
		GameOverPanel=GameObject.Find("GameOverPanel");
		if(gameplay.isGamOver)
		{
		NGUITools.SetActive(GameCompletePanel,false);
		NGUITools.SetActive(GameOverPanel,true);	
		}
		else if(gameplay.isGameComplete)
		{	
		NGUITools.SetActive(GameOverPanel,false);	
		NGUITools.SetActive(GameCompletePanel,true);
		
		
		// ScoreId becomes this run's score even when it is not a best; sc is the stored best.
		ScoreId=gameplay.score.ToString();
		int sc=Convert.ToInt32(PlayerPrefs.GetString("ScoreId"));

		if(gameplay.score>sc)
		{
		ScoreSubmitOnGooglePlay(gameplay.score,"Best Score");	
		
		
		// Example: stored best "1500" and score 2400 gives StarId "3". The final else covers
		// scores of 0 or below and picks a random 1 to 5.
		if(gameplay.score>0&&gameplay.score<1000)
		StarId="1";
		else if(gameplay.score>=1000&&gameplay.score<2000)
		StarId="2";
		else if(gameplay.score>=2000&&gameplay.score<3000)
		StarId="3";
		else if(gameplay.score>=3000&&gameplay.score<5000)
		StarId="4";
		else if(gameplay.score>=5000)
		StarId="5";
		else
		{
		StarId=UnityEngine.Random.Range(1,6).ToString();
		}
		
		
		}

		}
		
		
		
		
		// Only a SoundButton value of exactly 1 plays sound; a missing key reads as 0 and mutes.
		if(PlayerPrefs.GetInt("SoundButton")==1)
		audio.volume=1;
		else
		audio.volume=0;
		
		
		audio.clip=bgsound;
		audio.Play();
		audio.loop=true;

		// Calls hideplusOneButton on the activity object held in the Java class's static field
		// ctx.
		using(AndroidJavaClass _plugin = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		using(AndroidJavaObject currentActivity = _plugin.GetStatic<AndroidJavaObject>("ctx"))
		{
		currentActivity.Call("hideplusOneButton",true);
		}
		

	}
	

	void Update ()
	{

	}

		void ScoreSubmitOnGooglePlay(int total_score1,string leaderboardname)
		{
		using(AndroidJavaClass _plugin = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		using(AndroidJavaObject currentActivity = _plugin.GetStatic<AndroidJavaObject>("ctx"))
		{
		currentActivity.Call("submitScoreOnGBoard",total_score1,leaderboardname);
		}

		}

	/// <summary>
	/// StartCoroutine is given the method name as a string, so renaming submitscore breaks
	/// submission.
	/// </summary>
	void score()
	{
		score_Postdata=new WWWForm ();
		score_Postdata.AddField("gameid", ApplicationID);
		score_Postdata.AddField("name",NameId);
		score_Postdata.AddField("score", ScoreId);
		score_Postdata.AddField("iconid",IconId);
		score_Postdata.AddField("star",StarId);
		score_Postdata.AddField("uid",DeviceUniqueID);
		score_Postdata.AddField("date",DateTime.Now.ToString());
		StartCoroutine("submitscore");
	}

	IEnumerator submitscore ()
	{
		W_submit_score = new WWW ("http://www.scores.example/unity/games/savescore.aspx", score_Postdata.data);
		
		// Waits until the request finishes. Both outcomes set Response and show a message on
		// NoticeBoardText.
		yield return W_submit_score;
		try {
						if (W_submit_score.error == null &&W_submit_score.isDone) {
				
								string Submitscore_text = W_submit_score.text;
			print("text"+Submitscore_text);
					Response=true;
								NGUITools.SetActive(NoticeBoardText,true);
			NoticeBoardText.GetComponent<UILabel>().text="Submit Score Successfully!!!";
								
						}
			
			else
			{
			Response=true;

			NGUITools.SetActive(NoticeBoardText,true);
			NoticeBoardText.GetComponent<UILabel>().text="Please try after sometime...";
			}
				} catch (Exception e) {
			
			Response=true;

			NGUITools.SetActive(NoticeBoardText,true);
			NoticeBoardText.GetComponent<UILabel>().text="Please try after sometime...";
			throw e;
				}

	

	}

	void character_id(GameObject go)
	{
	// Expects an object name with an underscore. "icon_7" gives IconId "7" and sprite
	// "character_7"; a name without one throws IndexOutOfRangeException.
	IconId=go.name.Split('_')[1];

	Character.GetComponent<UISprite>().spriteName="character_"+IconId;

	}

	void editButtonClick()
	{
	audio.PlayOneShot(buttonsound);
	NGUITools.SetActive(NameSprite,true);
	NGUITools.SetActive(DefaultNameText,false);
	NGUITools.SetActive(EditButton,false);
	NameText.GetComponent<UILabel>().text=NameId;
	
	}
	void submitButtonClick()
	{
	audio.PlayOneShot(buttonsound);

	// The typed name is read only while the entry label is active; otherwise the saved NameId is
	// kept.
	if (NGUITools.GetActive(NameText))
	{
		NameId=NameText.GetComponent<UILabel>().text;
	}

	PlayerPrefs.SetString("NameId",NameId);
	// The stored best is replaced only when higher, e.g. ScoreId "2400" over stored "1500".
	if(Convert.ToInt32(ScoreId)>Convert.ToInt32(PlayerPrefs.GetString("ScoreId")))
	PlayerPrefs.SetString("ScoreId",ScoreId);

	Debug.Log("NameId"+NameId);
	// With a zero score or the placeholder name, nothing is posted and the screen stays as it is.
	if(ScoreId!="0" && NameId!="Enter Name")
	{
	NGUITools.SetActive(IconList,false);
	if (NGUITools.GetActive(NameSprite)) {
		
		NGUITools.SetActive(NameSprite,false);
	}
	NGUITools.SetActive(DefaultNameText,true);
	DefaultNameText.GetComponent<UILabel>().text=NameId;
	if (NGUITools.GetActive(EditButton)) {
		
		NGUITools.SetActive(EditButton,false);
	}
	
	if (NGUITools.GetActive(SubmitButton)) {
		
		NGUITools.SetActive(SubmitButton,false);
	}

			NGUITools.SetActive(NoticeBoardText,true);
NoticeBoardText.GetComponent<UILabel>().text="Submitting Score...";
		NGUITools.SetActive(OkName,true);
	score();	

	}
	}

	void closeButtonClick()
	{
		audio.PlayOneShot(buttonsound);
	}
	
	void okButtonClick()
	{
	audio.PlayOneShot(buttonsound);
	}

	void OnMainMenuClick()
	{
		using(AndroidJavaClass _plugin = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		using(AndroidJavaObject currentActivity = _plugin.GetStatic<AndroidJavaObject>("ctx"))
		{
		currentActivity.Call("hideStickeez");
		}
		audio.PlayOneShot(buttonsound);
		Application.LoadLevel("MainMenu");

	}
	void OnReplayClick()
	{

		
		using(AndroidJavaClass _plugin = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		using(AndroidJavaObject currentActivity = _plugin.GetStatic<AndroidJavaObject>("ctx"))
		{
		currentActivity.Call("hideStickeez");
		}
		
		audio.PlayOneShot(buttonsound);
		// Clears the static game-over flag so it does not carry into the reloaded level.
		gameplay.isGamOver=false;
		Application.LoadLevel("level"+gameplay.levelno);

	}

	void OnNextClick()
	{
		using(AndroidJavaClass _plugin = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		using(AndroidJavaObject currentActivity = _plugin.GetStatic<AndroidJavaObject>("ctx"))
		{
		currentActivity.Call("hideStickeez");
		}

		audio.PlayOneShot(buttonsound);
		
		// The static level number is bumped first, so level 3 loads scene "level4".
		gameplay.levelno++;
		
		
		Application.LoadLevel("level"+gameplay.levelno);
	}
}
