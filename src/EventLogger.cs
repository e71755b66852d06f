/*
 * Forwards game events to two analytics back ends: the Answers API and the AnalyticsPlugin
 * singleton. Each public static method formats its arguments and reports the event to one or both
 * of them; level, purchase, video-ad, share and click events go to both, session starts only to
 * Answers, and rank and mission events only to AnalyticsPlugin. No state is kept between calls,
 * but every method that touches AnalyticsPlugin.Instance needs that singleton to exist when it is
 * called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using System;
using Fabric.Answers;
using UnityEngine.Purchasing;
using FMODUnity;

public class EventLogger : MonoBehaviour 
{
	public static void LogLevelStart(int loopNum, int levelNum)
	{
		// Levels are named by loop and level, so loop 2, level 5 is reported as "Level2-5".
		Answers.LogLevelStart("Level" + loopNum.ToString() + "-" + levelNum.ToString());
		AnalyticsPlugin.Instance.RegisterLevelStarted (loopNum, levelNum);
	}

	public static void LogPurchase(Product product, string productName)
	{
		// A null product skips both back ends, so nothing is recorded for it.
		if (product != null)
		{
			Answers.LogPurchase(price: product.metadata.localizedPrice,
				currency: product.metadata.isoCurrencyCode,
				success: product.hasReceipt,
				itemName: product.metadata.localizedTitle);
			
			AnalyticsPlugin.Instance.RegisterPurchaseMade(product, productName);
		}
	}

	public static void LogLevelEnd(int loopNum, int levelNum, int score, int livesLost, bool cleared )
		{
		Answers.LogLevelEnd("Level" + loopNum.ToString() + "-" + levelNum.ToString(), score);
		// The cleared flag is sent to AnalyticsPlugin as 1 or 0, not as a bool.
		AnalyticsPlugin.Instance.RegisterLevelEnd(loopNum, levelNum, score, livesLost, (cleared) ? 1 : 0);
	}

	static void LogCustomEvent(string eventName, Dictionary<string, object> customAttributes)
	{
		Answers.LogCustom (eventName, customAttributes);
	}

	public static void LogVideoAdClicked(string result, string from)
	{
		Dictionary<String, object> customAttributes = new Dictionary<String, object>();
		customAttributes["result"] = result;
		LogCustomEvent("VideoAdClicked", customAttributes);

		// The from argument is sent only to AnalyticsPlugin; Answers gets only the result.
		AnalyticsPlugin.Instance.RegisterVideoAdClicked (result, from);
	}

	public static void LogFacebookLikeClicked()
	{
		// Passes null attributes, so only the event name is sent to Answers.
		LogCustomEvent("~FacebookLikeClicked", null);
		AnalyticsPlugin.Instance.RegisterFacebookClicked ();
	}

	public static void LogSmashTimeClicked()
	{
		LogCustomEvent("~SmashTimeClicked", null);
		AnalyticsPlugin.Instance.RegisterSmashTimeClicked ();
	}

	public static void LogSessionStart(int sessionCount)
	{
		Dictionary<String, object> customAttributes = new Dictionary<String, object>();
		customAttributes["sessionCount"] = sessionCount;
		LogCustomEvent("~SessionStart", customAttributes);
	}

	public static void LogShareClicked(int scoreShared)
	{
		Dictionary<String, object> customAttributes = new Dictionary<String, object>();
		customAttributes["scoreShared"] = scoreShared;

		LogCustomEvent("~ShareClicked", customAttributes);
		AnalyticsPlugin.Instance.RegisterShareScreenshotClicked (scoreShared);
	}

	public static void LogRankSaved(int loopNum, int levelNum, int score, int section)
	{
		AnalyticsPlugin.Instance.RegisterRankSaved (loopNum, levelNum, score, section);
	}

	public static void RankVisited(string from, int section)
	{
		AnalyticsPlugin.Instance.RegisterRankVisited (from, section);
	}

	public static void RanksVisited()
	{
		AnalyticsPlugin.Instance.RegisterRanksVisited ();
	}

	public static void MissionStarted(int section, int mission)
	{
		AnalyticsPlugin.Instance.RegisterMissionStarted (section, mission);
	}

	public static void MissionCompleted(int section, int mission)
	{
		AnalyticsPlugin.Instance.RegisterMissionCompleted (section, mission);
	}

	/// <summary>
	/// Counts how many page-sized steps fit before index reaches zero, which is index divided by
	/// ANIMALS_PER_PAGE rounded up; with a page size of 6, index 6 gives 1, index 7 gives 2, and
	/// zero or negative gives 0.
	/// </summary>
	public static int IndexToSection(int index)
	{
		int section = 0;
		for (int i = index; i > 0; i -= AnimalsHud.ANIMALS_PER_PAGE)
		{
			section++;
		}
		return section;
	}
}
