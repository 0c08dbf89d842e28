using UnityEngine;

public class coinmanagement : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Coins add 100 and shields add 500. Scoring goes by object name, so renamed objects score
	/// nothing.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
	if(this.gameObject.name=="coin1" || this.gameObject.name=="coin2")
		{
		Destroy(this.gameObject);
		gameplay.score=gameplay.score+100;
		}

	else if(this.gameObject.name=="shield")
		{
		gameplay.score=gameplay.score+500;
		Destroy(this.gameObject);
		}


	
	}
}
