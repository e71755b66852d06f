using UnityEngine;

/// <summary>
/// SliceIn_SoundManager calls SyncAnimToBeat on every active SyncToBeat once for each beat of the
/// music.
/// </summary>
public class SyncToBeat : MonoBehaviour
{
	protected Animator _anim;

	/// <summary>
	/// Restarts the animator's current state.
	/// </summary>
	public void Play()
	{
		_anim.Play(0, 0, 0f);
	}

	public virtual void SyncAnimToBeat()
	{
	}
}
