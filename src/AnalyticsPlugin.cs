/*
 * Sends game events to Amazon Mobile Analytics, and the session start and purchases also to Unity
 * Analytics. Awake creates the AWS initializer object and a MobileAnalyticsManager bound to either
 * the debug or the release app and identity pool, increments the stored session count, then
 * records a SESSION event. Each Register helper builds attribute and metric dictionaries and
 * passes them to RegisterEvent, which adds the A/B, session-count and cracked metrics to every
 * event before recording it. Losing focus pauses the AWS session, regaining focus after a pause
 * resumes it, and destroying the component pauses it too.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using Amazon;
using Amazon.CognitoIdentity;
using Amazon.MobileAnalytics;
using Amazon.MobileAnalytics.MobileAnalyticsManager;

public class AnalyticsPlugin : BasePlugin
{
	#region Member Variables

	public const int ANALYTICS_ID_MODIFIER = 9000;
	
	private const string _KEY_IP = "query";
	private const string _KEY_COUNTRY = "country";
	private const string _KEY_CITY = "city";
	/// <summary>
	/// Offset added to the converted A/B value, so a value that converts to 1 is reported as
	/// m_ab_test 11.
	/// </summary>
	private const int _FEATURE_AB = 10;
	
	private const string _APP_ID = "YOUR_APP_ID";
	private const string _APP_ID_DEBUG = "YOUR_DEBUG_APP_ID";
	
	private const string _IDENTITY_POOL_ID = "YOUR_IDENTITY_POOL_ID";
	private const string _IDENTITY_POOL_ID_DEBUG = "YOUR_DEBUG_IDENTITY_POOL_ID";
	
	private const string _PACKAGE_NAME = "com.bicastudios.slicein";
	
	private const string _TITLE = "Slice IN";
	private const string _VERSION_CODE = "1";
	
	#region Member Variables
	
	/// <summary>
	/// Filled from SystemInfo.deviceUniqueIdentifier in Awake and used three ways: as the
	/// a_device_id attribute, as the lookup key in the filtered list, and as the Unity Analytics
	/// user id.
	/// </summary>
	private string _deviceId = null;
	private bool _IPRequestedOnce = false;
	private int _maxLevel;
	
	/// <summary>
	/// Set only when focus is lost, so a focus gain at startup, before any pause, does not call
	/// ResumeSession.
	/// </summary>
	private bool _sessionPaused = false;
	
	#endregion //Member Variables
	
	#region Member Variables
	
	/// <summary>
	/// The _analytics manager.
	/// </summary>
	private MobileAnalyticsManager _analyticsManager;
	
	/// <summary>
	/// Events registered with timed set to true are stored here instead of being recorded.
	/// </summary>
	private List<CustomEvent> _timedEvents;
	
	/// <summary>
	/// Device ids that are compared with deviceUniqueIdentifier in Awake; a match sends this
	/// device's events to the debug app and identity pool even in a release build.
	/// </summary>
	private readonly List<string> _FILTERED_DEVICES = new List<string>()
	{
		"712aa8e23fcc26b8d41559b55e072aae",
		"6b56e9eee2d2e868aea04e9074fe699b",
		"4da53c74224e33398eb65934311c109a",
		"B18415EB-B876-47DF-AD3A-708E34C5E6D4",
		"12B65274-4F3A-485E-9405-C84F9F4BE431",
		"2ec2c4269961c0c8fae3f3ddc757df72",
		"34D749A1-D1E4-4FAF-A6F5-6456EADDEDB2",
		"4d7d3593478f7ced48129b9b6d420618",
		"b0c7819a9bde16b7b3fed8c59c4fe8e7",
		"F31FC2F0-B6CB-4808-AF36-480010B91F4E",
		"7C821E43-CAD2-4616-9F93-898718C5A225",
		"46D0A241-5F48-4A06-A589-3E4AFCFD5296",
		"2EC8D554-9D4F-4F03-B9EC-7D4AEF85F4BD",
		"12B65274-4F3A-485E-9405-C84F9F4BE431",
		"E5368168-9EDB-4940-A375-2DE497913A73",
		"5C49D809-E215-4DB3-8976-C0823A3D107B",
		"52c4081957578b331b97aa4680f7b499",
		"9edaa8c8ae344f85eb9256571b11eef8",
		"6c440cce458ab4658bd5fb4f45efebc8",
		"fdc724ca33beb42108d5b7c1bdc0bf13",
		"EDF7BF2D-78C9-41B2-B8E0-0A3CF5D1884F",
		"AABEE0B7-BC41-4B3C-B9FF-F91546C31B57",
		"4ACFF01F-4EEF-46DC-9844-8B0518AC55AA",
		"D7D73D08-C2B7-4134-9AD3-EDB63C824722",
		"2bac7bffeae16183da425d66798832f6",
		"97fbcb9824c6a2b422ad915eabf241e4",
		"a3f75d29114b34fc3b916491b4100808",
		"e3b90d2b6515b352b6ce672f572dc7cf",
		"17ae376a46fcb15d7f1684e1",
		"8f4B032ebc0a994b1ac3c7",
		"a3f75d29114b34fc3b916491b4100808"
	};
	
	private static AnalyticsPlugin _instance;
	
	#endregion //Member Variables
	
	#endregion //Member Variables
	
	/// <summary>
	/// Loads the plugin through PluginManager on first access and caches it; the result is null if
	/// the loaded plugin is not an AnalyticsPlugin.
	/// </summary>
	public static AnalyticsPlugin Instance
	{
		get
		{
			if( _instance == null )
			{
				_instance = PluginManager.Instance.LoadPlugin(typeof(AnalyticsPlugin)) as AnalyticsPlugin;
			}
			return _instance;
		}
	}
	
	void Awake()
	{
		_deviceId = SystemInfo.deviceUniqueIdentifier;
		
		Dictionary<string, string> deviceDictionary = new Dictionary<string, string>();
		
		//Always add metric {m_time}
		Dictionary<string, double> timeDictionary = new Dictionary<string, double>();
		
		_timedEvents = new List<CustomEvent>();
		
		//Start the Amazon Initializer
		new GameObject("AWSPrefab", typeof(Amazon.UnityInitializer));
		
		// The editor always reports to the debug app and pool, whatever the device id.
		if( Application.isEditor )
		{
			_analyticsManager = MobileAnalyticsManager.GetOrCreateInstance(
					_APP_ID_DEBUG,
					new CognitoAWSCredentials(_IDENTITY_POOL_ID_DEBUG, RegionEndpoint.USEast1), 
			             				RegionEndpoint.USEast1);
		}
		else
		{
			_sessionPaused = false;
			
			// The same condition picks both the app id and the identity pool, so they are always
			// both debug or both release.
			_analyticsManager = MobileAnalyticsManager.GetOrCreateInstance(
							((Debug.isDebugBuild || _FILTERED_DEVICES.Contains(_deviceId)) ? _APP_ID_DEBUG : _APP_ID),
							new CognitoAWSCredentials(((Debug.isDebugBuild || _FILTERED_DEVICES.Contains(_deviceId)) ? _IDENTITY_POOL_ID_DEBUG : _IDENTITY_POOL_ID), RegionEndpoint.USEast1), 
			             					RegionEndpoint.USEast1);
		}
		
		// Seconds since 1970 measured from local time, truncated to an int; a difference of 1000.9
		// seconds is stored as 1000.
		timeDictionary.Add("m_time", (int)(DateTime.Now.Subtract(new System.DateTime(1970, 1, 1))).TotalSeconds);
		timeDictionary.Add("m_first_ses", PlayerData.FirstTimestamp);
		
		// Incremented before the SESSION event is built, so that event already counts this
		// session: a stored count of 2 is reported as 3.
		PlayerData.SessionCount++;

		deviceDictionary.Add("a_device_id", _deviceId);
		deviceDictionary.Add("a_version", PlayerData.GameVersion);
		deviceDictionary.Add("a_os", SystemInfo.operatingSystem);
		deviceDictionary.Add("a_device_model", SystemInfo.deviceModel);
		deviceDictionary.Add("a_store", StorePlugin.CurrentStore_Name);
		
		//Send new session event
		RegisterEvent("SESSION", deviceDictionary, timeDictionary);
		// Unity Analytics gets the same dictionaries, merged into one parameter set with the
		// metric values turned into strings.
		RegisterUnityEvent("SESSION", deviceDictionary, timeDictionary);
		
		UnityEngine.Analytics.Analytics.SetUserId(_deviceId);
	}
	
	void OnEnable()
	{
	}
	
	void OnDisable()
	{
	}
	
	void OnDestroy()
	{
		EndSession();
	}
	
	void OnApplicationFocus(bool focus)
	{
		if( _analyticsManager != null )
		{
			if( focus && _sessionPaused )
			{
				_analyticsManager.ResumeSession();
			}
			else if( !focus )
			{
				_sessionPaused = true;
				_analyticsManager.PauseSession();
			}
		}
	}
	
	public override bool IsInitialized()
	{
		return (_analyticsManager != null);
	}
	
	/// <summary>
	/// Builds one CustomEvent: the three base metrics first, then every caller attribute and
	/// metric. A timed event is only stored. Otherwise the event is recorded at once, or by a
	/// coroutine if the manager does not exist yet. Null dictionaries are skipped.
	/// </summary>
	public void RegisterEvent(string eventTag, Dictionary<string, string> attrDictionary = null, Dictionary<string, double> metricsDictionary = null, bool timed = false)
	{
		CustomEvent customEvent = new CustomEvent(eventTag);
		
		//Add A/B testing data, session count, cracked
		customEvent.AddMetric("m_ab_test", Convert.ToInt32(PlayerData.ABValue) + _FEATURE_AB);
		customEvent.AddMetric("m_session_count", PlayerData.SessionCount);
		// The cracked flag is sent as a number, so true becomes 1.0.
		customEvent.AddMetric("m_cracked", Convert.ToDouble(PlayerData.Cracked));
		
		if( attrDictionary != null )
		{
			foreach (KeyValuePair<string, string> pair in attrDictionary)
			{
				customEvent.AddAttribute(pair.Key, pair.Value);
			}
		}
		
		if( metricsDictionary != null )
		{
			foreach (KeyValuePair<string, double> pair in metricsDictionary)
			{
				customEvent.AddMetric(pair.Key, pair.Value);
			}
		}
		
		if( timed )
		{
			_timedEvents.Add(customEvent);
			return;
		}
		
		if( _analyticsManager == null )
		{
			// Awake assigns the manager synchronously, so this path only runs when an event is
			// registered before Awake has run.
			StartCoroutine(InitBeforeRegisterEvent(customEvent));
		}
		else
		{
			_analyticsManager.RecordEvent(customEvent);
		}
	}
	
	/// <summary>
	/// Merges attributes and metrics into one dictionary for Unity Analytics. Because it uses
	/// Dictionary.Add, a key that appears in both dictionaries throws an ArgumentException. A
	/// metric of 3.0 is sent as the string "3".
	/// </summary>
	private void RegisterUnityEvent(string eventTag, Dictionary<string, string> attrDictionary = null, Dictionary<string, double> metricsDictionary = null, bool timed = false) 
	{
		Dictionary<string, object> unityEventParams = new Dictionary<string, object>();
		
		if( attrDictionary != null )
		{
			foreach (KeyValuePair<string, string> pair in attrDictionary) 
			{
				unityEventParams.Add(pair.Key, pair.Value);
			}
		}
		if( metricsDictionary != null )
		{
			foreach (KeyValuePair<string, double> pair in metricsDictionary) 
			{
				unityEventParams.Add(pair.Key, pair.Value.ToString());
			}
		}
		
		UnityEngine.Analytics.Analytics.CustomEvent(eventTag, unityEventParams);
	}
	
	public void EndTimedEvent(string eventTag, Dictionary<string, string> dictionary)
	{
	}
	
	/// <summary>
	/// Pauses rather than ends the AWS session; OnDestroy also uses this.
	/// </summary>
	public void EndSession()
	{
		if( _analyticsManager != null )
		{
			_analyticsManager.PauseSession();
		}
	}
	
	/// <summary>
	/// Checks once per frame until the manager exists, then records the held event.
	/// </summary>
	private IEnumerator InitBeforeRegisterEvent(CustomEvent customEvent)
	{
		while( _analyticsManager == null )
		{
			yield return null;
		}
		
		_analyticsManager.RecordEvent(customEvent);
	}
	
	/// <summary>
	/// Registers the facebook clicked.
	/// </summary>
	public void RegisterFacebookClicked()
	{	
		RegisterEvent("FACEBOOK_CLICKED");
	}
	
	/// <summary>
	/// Registers the smash time clicked.
	/// </summary>
	public void RegisterSmashTimeClicked()
	{	
		RegisterEvent("SMASHTIME_CLICKED");
	}
	
	/// <summary>
	/// Always records PURCHASE_MADE to AWS. A Unity Analytics transaction is sent only when a
	/// product is given.
	/// </summary>
	public void RegisterPurchaseMade(UnityEngine.Purchasing.Product product, string productName)
	{
		Dictionary<string, string> attr = new Dictionary<string, string>();
		attr.Add("a_product_name", productName);
		RegisterEvent("PURCHASE_MADE", attr);
		
		if (product != null) 
		{
			string signature = null;
			// On Google Play the receipt is JSON whose Payload field is itself a JSON string
			// holding the signature, so two parses are needed. Other stores, and products without
			// a receipt, send a null signature.
			if (StorePlugin.CurrentStore == ESTORE.GOOGLE_PLAY && product.hasReceipt)
			{
				string payload = ((Dictionary<string, object>)UnityEngine.Purchasing.MiniJsonExtensions.HashtableFromJson(product.receipt))["Payload"] as string;
				signature = ((Dictionary<string, object>)UnityEngine.Purchasing.MiniJsonExtensions.HashtableFromJson(payload))["signature"] as string;
			}
			UnityEngine.Analytics.Analytics.Transaction(
				product.definition.id,
				product.metadata.localizedPrice,
				product.metadata.isoCurrencyCode,
				product.receipt,
				signature);
		}
	}
	
	/// <summary>
	/// Registers the video ad clicked.
	/// </summary>
	public void RegisterVideoAdClicked(string result, string from)
	{
		// The ad result and the screen it came from are sent as string attributes.
		Dictionary<string, string> attr = new Dictionary<string, string>();
		attr.Add("a_video_result", result);
		attr.Add("a_from", from);
		RegisterEvent("VIDEO_AD_CLICKED", attr);
	}
	
	public void RegisterLevelStarted(int loopNum, int levelNum)
	{
		// Loop and level go out as numeric metrics, so they can be aggregated.
		Dictionary<string, double> metrics = new Dictionary<string, double>();
		metrics.Add("m_loop", loopNum);
		metrics.Add("m_level", levelNum);
		RegisterEvent("LEVEL_START", null, metrics);
	}
	
	public void RegisterLevelEnd(int loopNum, int levelNum, int score, int livesLost, int cleared)
	{
		// All values, including the cleared flag passed as an int, are sent as metrics.
		Dictionary<string, double> metrics = new Dictionary<string, double>();
		metrics.Add("m_loop", loopNum);
		metrics.Add("m_level", levelNum);
		metrics.Add("m_max_score", score);
		metrics.Add("m_lives_lost", livesLost);
		metrics.Add("m_level_cleared", cleared);
		RegisterEvent("LEVEL_END", null, metrics);
	}
	
	public void RegisterShareScreenshotClicked(int scoreShared)
	{
		// The shared score is sent as m_max_score, the same key that level end and rank saves use.
		Dictionary<string, double> metrics = new Dictionary<string, double>();
		metrics.Add("m_max_score", scoreShared);
		RegisterEvent("SHARE_SCREENSHOT_CLICKED", null, metrics);
	}
	
	public void RegisterRankSaved(int loopNum, int levelNum, int score, int section)
	{
		// Carries the same loop, level and score keys as LEVEL_END, plus the rank section.
		Dictionary<string, double> metrics = new Dictionary<string, double>();
		metrics.Add("m_loop", loopNum);
		metrics.Add("m_level", levelNum);
		metrics.Add("m_max_score", score);
		metrics.Add("m_rank_section_id", section);
		RegisterEvent("RANK_SAVED", null, metrics);
	}
	
	public void RegisterRankVisited(string from, int section)
	{
		// The origin screen is an attribute and the section id is a metric.
		Dictionary<string, string> attr = new Dictionary<string, string>();
		attr.Add("a_from", from);
		Dictionary<string, double> metrics = new Dictionary<string, double>();
		metrics.Add("m_rank_section_id", section);
		RegisterEvent("RANK_VISITED", attr, metrics);
	}
	
	public void RegisterRanksVisited()
	{
		RegisterEvent("RANKS_VISITED");
	}
	
	public void RegisterMissionStarted(int section, int mission)
	{
		// Mission events share the same two metric keys and differ only in their event tag.
		Dictionary<string, double> metrics = new Dictionary<string, double>();
		metrics.Add("m_rank_section_id", section);
		metrics.Add("m_mission_number", mission);
		RegisterEvent("MISSION_STARTED", null, metrics);
	}
	
	public void RegisterMissionCompleted(int section, int mission)
	{
		Dictionary<string, double> metrics = new Dictionary<string, double>();
		metrics.Add("m_rank_section_id", section);
		metrics.Add("m_mission_number", mission);
		RegisterEvent("MISSION_COMPLETED", null, metrics);
	}
}
