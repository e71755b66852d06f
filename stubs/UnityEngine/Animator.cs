// Stand-in for the Unity engine: an Animator has no clips; it keeps the state it was told to play
// and that state's time, each clip lasting CLIP_LENGTH seconds.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public float normalizedTime;
	}

	public class Animator : Behaviour
	{
		public const float CLIP_LENGTH = 0.5f;

		internal float _time;

		public string currentState { get; private set; } = string.Empty;

		public bool isInitialized { get { return gameObject.activeInHierarchy; } }

		public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
		{
			currentState = stateName;
			_time = normalizedTime * CLIP_LENGTH;
		}

		/// <summary>A hash of 0 restarts the current state.</summary>
		public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f)
		{
			_time = normalizedTime * CLIP_LENGTH;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { normalizedTime = _time / CLIP_LENGTH };
		}

		public bool IsInTransition(int layerIndex)
		{
			return false;
		}
	}
}
