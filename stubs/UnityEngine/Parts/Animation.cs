// Stand-in for Unity's legacy Animation and Mecanim Animator: they keep what plays and their parameters; nothing moves.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		// The owner is boxed so that a copy made by Instantiate sees it isn't the owner and starts afresh.
		private Dictionary<string, AnimationState> states;
		private System.Tuple<Animation> statesOwner;

		public bool isPlaying { get; private set; }

		// There are no clips, so a state is made for any name asked for.
		public AnimationState this[string name]
		{
			get
			{
				if (statesOwner == null || !ReferenceEquals(statesOwner.Item1, this))
				{
					states = new Dictionary<string, AnimationState>();
					statesOwner = System.Tuple.Create(this);
				}
				AnimationState state;
				if (!states.TryGetValue(name, out state))
					states[name] = state = new AnimationState();
				return state;
			}
		}

		public void Play()
		{
			isPlaying = true;
		}

		public void Rewind()
		{
		}
	}

	public class AnimationState
	{
		public float speed { get; set; } = 1f;
	}

	// Without controllers or clips every state lasts one second, after which the animator is idle
	// again, so scripts waiting for a state to start or end go on.
	public class Animator : Behaviour
	{
		private const float StateLength = 1f;
		private Dictionary<string, object> parameters;
		private System.Tuple<Animator> parametersOwner; // boxed, as in Animation
		private string state;
		private float stateStart;

		public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
		{
			state = stateName;
			stateStart = Time.time - normalizedTime * StateLength;
		}

		public void Stop()
		{
			state = null;
		}

		public void SetBool(string name, bool value)
		{
			if (parametersOwner == null || !ReferenceEquals(parametersOwner.Item1, this))
			{
				parameters = new Dictionary<string, object>();
				parametersOwner = System.Tuple.Create(this);
			}
			parameters[name] = value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (state == null)
				return new AnimatorStateInfo(null, 0f, 0f);
			float t = (Time.time - stateStart) / StateLength;
			return new AnimatorStateInfo(t < 1f ? state : null, StateLength, t);
		}
	}

	public struct AnimatorStateInfo
	{
		private readonly string stateName;

		internal AnimatorStateInfo(string stateName, float length, float normalizedTime)
		{
			this.stateName = stateName;
			this.length = length;
			this.normalizedTime = normalizedTime;
		}

		public float length { get; }
		public float normalizedTime { get; }

		public bool IsName(string name)
		{
			return stateName != null && stateName == name;
		}
	}

	public class RuntimeAnimatorController : Object
	{
	}
}
