// Stand-in for Unity's Animator. It keeps the bool and float parameters; its state follows the scene's controller
// data, a map from a bool parameter to the state it enters when set true. normalizedTime grows by deltaTime x speed
// (one-second clips). MatchTarget puts the animated object on the target once normalizedTime reaches the target time.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AvatarTarget { LeftHand, RightHand }

	public struct MatchTargetWeightMask
	{
		public MatchTargetWeightMask (Vector3 positionXYZWeight, float rotationWeight) { }
	}

	public struct AnimatorStateInfo
	{
		readonly string name;
		public readonly float normalizedTime;
		internal AnimatorStateInfo (string name, float normalizedTime) { this.name = name; this.normalizedTime = normalizedTime; }
		public bool IsName (string name) { return this.name == name; }
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, string> controller = new Dictionary<string, string> ();
		public string state = "Base Layer.Idle";
		public float speed = 1;
		public bool applyRootMotion;
		readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();
		float time;
		Vector3? matchPosition;
		float matchTime;

		public bool GetBool (string name) { return parameters.TryGetValue (name, out object v) && (bool)v; }

		public void SetBool (string name, bool value)
		{
			if (value && !GetBool (name) && controller.TryGetValue (name, out string next)) {
				state = next;
				time = 0;
			}
			parameters [name] = value;
		}

		public void SetFloat (string name, float value) { parameters [name] = value; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo (state, time); }

		public void MatchTarget (Vector3 matchPosition, Quaternion matchRotation, AvatarTarget targetBodyPart, MatchTargetWeightMask weightMask, float startNormalizedTime, float targetNormalizedTime)
		{
			this.matchPosition = matchPosition;
			matchTime = targetNormalizedTime;
		}

		internal void Step ()
		{
			time += Time.deltaTime * speed;
			if (matchPosition != null && time >= matchTime) {
				transform.position = matchPosition.Value;
				matchPosition = null;
			}
		}
	}
}
