/*
 * Shows a privacy-policy panel on first launch and records acceptance in PlayerPrefs so that later
 * launches skip it. Start finds both panels by name and shows the policy panel only while the
 * FirstTimeEntry key is absent. The click handlers switch between the panels, track the checkbox
 * in isPrivacyPolicyAccept, save the key and load MainMenu, open the policy page, or exit through
 * an Android Java class.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class PrivacyPolicy : MonoBehaviour
{
	private GameObject Panel_PrivacyPolicy;
	private GameObject Panel_PrivacyPolicyAccept;
	private bool isPrivacyPolicyAccept;

	void Start()
	{
		PrivacyPolicyStart ();
	}

	void PrivacyPolicyStart()
	{
		// GameObject.Find returns only active objects, so both panels must be active when Start
		// runs.
		Panel_PrivacyPolicy = GameObject.Find("Panel_PrivacyPolicy");
		Panel_PrivacyPolicyAccept = GameObject.Find("Panel_PrivacyPolicyAccept");
		if (!PlayerPrefs.HasKey ("FirstTimeEntry"))
		{
			NGUITools.SetActive(Panel_PrivacyPolicy, true);
			NGUITools.SetActive(Panel_PrivacyPolicyAccept, false);
		}
		else if (PlayerPrefs.HasKey ("FirstTimeEntry")) 
		{
			NGUITools.SetActive(Panel_PrivacyPolicy, false);
			NGUITools.SetActive(Panel_PrivacyPolicyAccept, false);
		}
	}

	void Update()
	{
		
	}

	void OnPrivacyOkButtonClick()
	{
		if (!isPrivacyPolicyAccept) {
			
			if (!PlayerPrefs.HasKey ("FirstTimeEntry")) {	
				// Any value would do, because only the key's presence is checked.
				PlayerPrefs.SetInt ("FirstTimeEntry", 1);
				NGUITools.SetActive (Panel_PrivacyPolicy, false);
				NGUITools.SetActive (Panel_PrivacyPolicyAccept, false);
				Application.LoadLevel ("MainMenu");
			}
		
		}
		else
		{
			NGUITools.SetActive(Panel_PrivacyPolicy, false);
			NGUITools.SetActive(Panel_PrivacyPolicyAccept, true);
		}
	}

	void OnPrivacyButtonClick()
	{
		Application.OpenURL ("http://www.studio-site.example/links/privacy.aspx");
	}

	void OnPrivacyCheckBoxButtonClick(GameObject g)
	{
		// The sprite name holds the checkbox state; any other name leaves the flag unchanged.
		if (g.GetComponent<UISprite>().spriteName == "check_sign")
		{
			g.GetComponent<UISprite>().spriteName = "check_bar";
			isPrivacyPolicyAccept = true;
		}
		else if (g.GetComponent<UISprite>().spriteName == "check_bar")
		{
			g.GetComponent<UISprite>().spriteName = "check_sign";
			isPrivacyPolicyAccept = false;
		}
	}
	
	void OnPrivacyExitButtonClick()
	{
		// Reaches a static Java field through JNI, so this works only in an Android build.
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject ctx = playerClass.GetStatic<AndroidJavaObject>("ctx"))
			{
				ctx.Call("exit_Activity");
			}
		}
	}

	void OnPrivacyBackButtonClick()
	{
		NGUITools.SetActive(Panel_PrivacyPolicy, true);
		NGUITools.SetActive(Panel_PrivacyPolicyAccept, false);
	}

}
