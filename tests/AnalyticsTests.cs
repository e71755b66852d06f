/*
 * Checks what MobileAnalyticsManager.Recorded and Answers.Logged receive: one SESSION event per
 * start, whose count grows across restarts, and the events sent when the ranks screen and its
 * second section are opened.
 */
using System.Linq;
using Amazon.MobileAnalytics.MobileAnalyticsManager;
using Fabric.Answers;
using Xunit;

public class AnalyticsTests : GameTest
{
	[Fact]
	public void EachRunSendsOneSessionAndTheRanksScreensAreLogged()
	{
		GamePlayer player = StartGame();
		CustomEvent session = MobileAnalyticsManager.Recorded.Single(e => e.EventType == "SESSION");
		Assert.Equal(1, session.Metrics["m_session_count"]);
		Assert.Contains("LogCustom ~SessionStart sessionCount=1", Answers.Logged);

		player.Execute("ShowAnimalRanks");
		player.Execute("11-20");
		Assert.Single(MobileAnalyticsManager.Recorded, e => e.EventType == "RANKS_VISITED");
		CustomEvent visit = MobileAnalyticsManager.Recorded.Single(e => e.EventType == "RANK_VISITED");
		Assert.Equal(2, visit.Metrics["m_rank_section_id"]);
		Assert.Equal("check ranks", visit.Attributes["a_from"]);

		// Clearing first lets Single below find only the second run's session.
		MobileAnalyticsManager.Recorded.Clear();
		Restart();
		Assert.Equal(2, MobileAnalyticsManager.Recorded.Single(e => e.EventType == "SESSION").Metrics["m_session_count"]);
	}
}
