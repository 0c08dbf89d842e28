using UnityEngine;

public class gamelogic_engine : MonoBehaviour {

	// Counts the games ended (over or complete) for the full-screen ad
	public static int show_fulladscounter;
}
