using UnityEngine;

public class SmoothFollow : MonoBehaviour {

	// The target we are following
	public Transform target;
	// The distance behind the target and the height above it
	public float distance = 6f;
	public float height = 2f;
	public float damping = 5f;
	// While true the camera keeps its heading
	public bool preventrotation;
	Quaternion heading = Quaternion.identity;

	void LateUpdate () {
		if (target == null)
			return;
		if (!preventrotation)
			heading = Quaternion.Lerp(heading, Quaternion.Euler(0, target.eulerAngles.y, 0), damping * Time.deltaTime);
		Vector3 wantedposition = target.position - heading * Vector3.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wantedposition, damping * Time.deltaTime);
		transform.LookAt(target);
	}
}
