/*
 * Loads the Demo scene on the first Play click; the flag ignores repeated clicks.
 */
using UnityEngine;

public class Controller_MainMenu : MonoBehaviour 
{
	private bool isLoadLevel;

	void Start () 
	{
		isLoadLevel = false;
	}

	void Update () 
	{
	}
	
	public void Clicked_Play()
	{
		if (!isLoadLevel) {
			isLoadLevel = true;
			Application.LoadLevel ("Demo");
		}
	}



}
