// Stand-in for NGUI, the UI kit: a label holds its text, a sprite its sprite name; NGUITools switches objects on and off.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public static class NGUITools
{
	public static void SetActive (GameObject go, bool state)
	{
		if (go != null)
			go.SetActive (state);
	}

	public static bool GetActive (GameObject go) { return go != null && go.activeInHierarchy; }
}
