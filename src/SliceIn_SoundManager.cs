using System;
using FMOD.Studio;
using UnityEngine;

/// <summary>
/// The game's sounds: its music, whose beats drive every SyncToBeat, and the UI clicks.
/// </summary>
public class SliceIn_SoundManager : SoundManager
{
	private EVENT_CALLBACK _beatCallback;

	public static SliceIn_SoundManager GetInstance()
	{
		return Instance as SliceIn_SoundManager;
	}

	/// <summary>
	/// Starts the music paused and resumes it, so that while the sound setting is off none is heard.
	/// </summary>
	public void EnableMusic()
	{
		if (_currentMusic == null)
		{
			_beatCallback = OnBeat;
			Play(ResourceData.SOUND_PATH[ESOUND.MUSIC_GAME], ESOUND_TYPE.MUSIC).setCallback(_beatCallback, EVENT_CALLBACK_TYPE.TIMELINE_BEAT);
			Pause(ESOUND_TYPE.MUSIC);
		}
		Resume(ESOUND_TYPE.MUSIC);
	}

	public void DisableMusic()
	{
		Pause(ESOUND_TYPE.MUSIC);
	}

	public void PlayTapToPlaySound()
	{
		Play(ResourceData.SOUND_PATH[ESOUND.FX_TAP_TO_PLAY]);
	}

	FMOD.RESULT OnBeat(EVENT_CALLBACK_TYPE type, EventInstance instance, IntPtr parameters)
	{
		foreach (SyncToBeat sync in FindObjectsOfType<SyncToBeat>())
		{
			sync.SyncAnimToBeat();
		}
		return FMOD.RESULT.OK;
	}
}
