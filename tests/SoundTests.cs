using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
	static readonly SoundClip _loop = new SoundClip(99, "SFX/Loop", 1);

	static FMOD.Studio.EventInstance[] Instances(SoundClip clip)
	{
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
		Assert.Null(sound.Play(_loop, ESOUND_TYPE.FX_LOOP));
		Assert.Null(sound.Play(_loop, ESOUND_TYPE.FX_LOOP));
		Assert.Single(Instances(_loop));
		Assert.Equal(2, _loop.Count);

		sound.Pause(ESOUND_TYPE.FX);
		Assert.True(Instances(_loop)[0].paused);
		sound.Resume(ESOUND_TYPE.FX);
		Assert.False(Instances(_loop)[0].paused);

		sound.Stop(_loop, false);
		Assert.Equal(1, _loop.Count);
		Assert.True(Instances(_loop)[0].started);
		sound.Stop(_loop, false);
		Assert.Equal(0, _loop.Count);
		Assert.False(Instances(_loop)[0].started);

		sound.UnloadSound(ESOUND_TYPE.EVERYTHING);
		Assert.Empty(Instances(_loop));
	}

	[Fact]
	public void WhileMutedEffectsAreDroppedAndMusicStillStarts()
	{
		SoundManager sound = NewSoundManager();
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

		player.Execute("ToggleSound");
		player.Run(3f);
		Assert.True(heart.GetCurrentAnimatorStateInfo(0).normalizedTime > 4f);
	}
}
