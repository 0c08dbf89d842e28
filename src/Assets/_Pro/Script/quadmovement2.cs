using UnityEngine;

public class quadmovement2 : MonoBehaviour {

	// The lift rises at a steady speed up to this height while enabled
	public float speed = 2f;
	public float height = 10f;

	void Update () {
		if (transform.localPosition.y < height)
			transform.localPosition += Vector3.up * speed * Time.deltaTime;
	}
}
