/*
 * Checks SoundManager against the live FMOD event instances: one instance per looping clip with a
 * repeat count, pausing and resuming by sound type, fading music, muting effects, and syncing the
 * heart animation to the music. The helpers look up instances by event path and create a Main
 * Camera before each manager.
 */
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
	static readonly SoundClip _loop = new SoundClip(99, "SFX/Loop", 1);

	static FMOD.Studio.EventInstance[] Instances(SoundClip clip)
	{
		// Event paths are the clip path under the "event:/" prefix; the list holds every live
		// instance of that event.
		FMODUnity.RuntimeManager.GetEventDescription("event:/" + clip.Path).getInstanceList(out FMOD.Studio.EventInstance[] instances);
		return instances;
	}

	static SoundManager NewSoundManager()
	{
		new GameObject("Main Camera", typeof(Camera));
		return new GameObject("Sound", typeof(SliceIn_SoundManager)).GetComponent<SoundManager>();
	}

	[Fact]
	public void ALoopPlaysOnceAndCountsRepeatsUntilStopped()
	{
		SoundManager sound = NewSoundManager();
		Assert.NotNull(sound.Play(_loop, ESOUND_TYPE.FX_LOOP));
		// Replaying a running loop returns null and only raises Count, so three plays leave one
		// instance and Count 2.
		Assert.Null(sound.Play(_loop, ESOUND_TYPE.FX_LOOP));
		Assert.Null(sound.Play(_loop, ESOUND_TYPE.FX_LOOP));
		Assert.Single(Instances(_loop));
		Assert.Equal(2, _loop.Count);

		// Pausing FX also reaches the FX_LOOP instance.
		sound.Pause(ESOUND_TYPE.FX);
		Assert.True(Instances(_loop)[0].paused);
		sound.Resume(ESOUND_TYPE.FX);
		Assert.False(Instances(_loop)[0].paused);

		sound.Stop(_loop, false);
		// Each stop lowers Count; the instance keeps playing until a stop arrives with Count
		// already 0, so three plays need three stops.
		sound.Stop(_loop, false);
		Assert.Equal(0, _loop.Count);
		Assert.True(Instances(_loop)[0].started);
		sound.Stop(_loop, false);
		Assert.False(Instances(_loop)[0].started);

		Assert.NotNull(sound.Play(_loop, ESOUND_TYPE.FX_LOOP));
		// A replay after a full stop makes a second instance while the stopped one stays listed
		// until UnloadSound releases them all.
		Assert.True(Instances(_loop)[1].started);
		sound.UnloadSound(ESOUND_TYPE.EVERYTHING);
		Assert.Empty(Instances(_loop));
	}

	[Fact]
	public void AFadeOutAndBackInEndsAtTheClipsVolume()
	{
		SoundManager sound = NewSoundManager();
		SoundClip music = ResourceData.SOUND_PATH[ESOUND.MUSIC_GAME];
		sound.Play(music, ESOUND_TYPE.MUSIC);
		sound.FadeSound(true, 1f, ESOUND_TYPE.MUSIC);
		for (int i = 0; i < 40; i++) PlayerLoop.Step(GamePlayer.FRAME_SECONDS);
		Assert.Equal(0f, sound.GetVolume(music));

		sound.FadeSound(false, 1f, ESOUND_TYPE.MUSIC);
		for (int i = 0; i < 40; i++) PlayerLoop.Step(GamePlayer.FRAME_SECONDS);
		// Fading back in ends at the clip's DefaultVolume rather than at full volume.
		Assert.Equal(music.DefaultVolume, sound.GetVolume(music));
	}

	[Fact]
	public void WhileMutedEffectsAreDroppedAndMusicStillStarts()
	{
		SoundManager sound = NewSoundManager();
		// With sound disabled, effects and loops return null but music still starts.
		EncryptedPlayerPrefs.SetInt("soundEnabled", 0);
		Assert.Null(sound.Play(ResourceData.SOUND_PATH[ESOUND.FX_UI]));
		Assert.Null(sound.Play(_loop, ESOUND_TYPE.FX_LOOP));
		Assert.NotNull(sound.Play(ResourceData.SOUND_PATH[ESOUND.MUSIC_GAME], ESOUND_TYPE.MUSIC));
	}

	[Fact]
	public void TheSmallHeartBeatsWithTheMusicOnly()
	{
		GamePlayer player = StartGame();
		Animator heart = Find("GameHud/SmallHeart").GetComponent<Animator>();
		player.Run(3f);
		Assert.True(heart.GetCurrentAnimatorStateInfo(0).normalizedTime <= 2.1f);

		// With no beats ignored the animation restarts more often, so it stays below 1.1; once
		// ToggleSound mutes the music it runs on past 4.
		heart.GetComponent<SmallHeartSyncToBeat>().beatsToIgnore = 0;
		player.Run(3f);
		Assert.True(heart.GetCurrentAnimatorStateInfo(0).normalizedTime <= 1.1f);

		player.Execute("ToggleSound");
		player.Run(3f);
		Assert.True(heart.GetCurrentAnimatorStateInfo(0).normalizedTime > 4f);
	}
}
