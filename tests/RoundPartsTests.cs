/*
 * Builds rank badges and a rotator by hand under the canvas of a started game and checks their
 * look over time, then drives the game HUD's perfect-loop text through its animator clip.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The parts a round places on the Game scene: rank badges, rotators and the game HUD.</summary>
public class RoundPartsTests : GameTest
{
	/// <summary>
	/// Creates a RankObject under the canvas and wires its rankText and rankImage fields to new
	/// child objects, which the setup and fade calls below write to.
	/// </summary>
	static RankObject NewRankBadge()
	{
		RankObject rank = new GameObject("RankObject", typeof(RankObject)).GetComponent<RankObject>();
		rank.transform.SetParent(GameScenes.canvas);
		rank.rankText = new GameObject("RankText", typeof(Text)).GetComponent<Text>();
		rank.rankText.transform.SetParent(rank.transform);
		rank.rankImage = new GameObject("RankImage", typeof(Image)).GetComponent<Image>();
		rank.rankImage.transform.SetParent(rank.transform);
		return rank;
	}

	[Fact]
	public void ARankBadgeNamesAnUnlockedAnimalAndShadesALockedOne()
	{
		GamePlayer player = StartGame();
		// Score 12 unlocks animal index 12 but not 13, so one badge of each kind can be checked.
		player.Execute("score 12");
		Color orange = new Color(0.96f, 0.47f, 0.31f);

		RankObject unlocked = NewRankBadge();
		unlocked.SetupForAnimalIndexAndColor(12, orange);
		Assert.Equal("Rank Hummingbird", unlocked.rankText.text);
		Assert.Equal("012", unlocked.rankImage.sprite.name);
		Assert.Equal(orange, unlocked.rankImage.color);
		Assert.Equal(Color.white, unlocked.rankText.color);

		RankObject locked = NewRankBadge();
		locked.SetupForAnimalIndexAndColor(13, orange);
		Assert.Equal(string.Empty, locked.rankText.text);
		// A locked animal gets no text and a translucent black tint instead of the given colour.
		Assert.Equal(new Color(0f, 0f, 0f, 0.37f), locked.rankImage.color);
	}

	[Fact]
	public void ARankBadgeFadesOutWithinASecondAndAHalf()
	{
		GamePlayer player = StartGame();
		RankObject rank = NewRankBadge();
		rank.SetupForAnimalIndexAndColor(0, Color.white);

		rank.FadeOut();
		player.Run(0.5f);
		// Halfway through, alpha must be only partly faded; after 1.5 s in all, image and text are
		// fully transparent while the red channel keeps its value.
		Assert.InRange(rank.rankImage.color.a, 0.1f, 0.9f);
		player.Run(1f);
		Assert.Equal(0f, rank.rankImage.color.a);
		Assert.Equal(0f, rank.rankText.color.a);
		Assert.Equal(1f, rank.rankImage.color.r);
	}

	[Fact]
	public void ARotatorTurnsItsSpeedInDegreesPerSecondAboutZ()
	{
		GamePlayer player = StartGame();
		Rotator rotator = new GameObject("Rotator", typeof(Rotator)).GetComponent<Rotator>();
		rotator.transform.SetParent(GameScenes.canvas);
		rotator.rotationSpeed = 90f;
		player.Run(2f);
		// At 90 degrees per second, 2 s gives 180 degrees, with 3 degrees allowed either way for
		// frame timing.
		Assert.InRange(rotator.transform.localEulerAngles.z, 177f, 183f);
		Assert.Equal(0f, rotator.transform.localEulerAngles.x);
	}

	[Fact]
	public void ThePerfectLoopTextShowsInTheBackgroundColourUntilItsClipEnds()
	{
		GamePlayer player = StartGame();
		GameHud hud = Find("GameHud").GetComponent<GameHud>();

		hud.PlayPerfectLoopAnim();
		Assert.True(Shows("GameHud/PerfectLoopText"));
		Assert.Equal(Camera.main.backgroundColor, Find("GameHud/PerfectLoopText").GetComponent<Text>().color);
		// Half a clip length in, the loop animation is not yet done; another full length takes it
		// past the end.
		player.Run(Animator.CLIP_LENGTH / 2);
		Assert.False(hud.isLoopAnimDone());

		player.Run(Animator.CLIP_LENGTH);
		Assert.True(hud.isLoopAnimDone());
		Assert.False(Shows("GameHud/PerfectLoopText"));

		hud.HideInGame();
		Assert.Equal("GameHud_Hide", hud.GetComponent<Animator>().currentState);
	}
}
