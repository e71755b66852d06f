// Stand-in for the AWS mobile analytics manager: nothing is sent; each event (and session pause/resume) is recorded in Recorded and printed.
using System.Collections.Generic;
using System.Globalization;
using Amazon.CognitoIdentity;
using UnityEngine;

namespace Amazon.MobileAnalytics.MobileAnalyticsManager
{
	public class MobileAnalyticsManager
	{
		public static readonly List<CustomEvent> Recorded = new List<CustomEvent>();

		static readonly Dictionary<string, MobileAnalyticsManager> _instances = new Dictionary<string, MobileAnalyticsManager>();

		public static MobileAnalyticsManager GetOrCreateInstance(string appId, CognitoAWSCredentials credentials, RegionEndpoint region)
		{
			MobileAnalyticsManager manager;
			if (!_instances.TryGetValue(appId, out manager))
			{
				manager = new MobileAnalyticsManager();
				_instances[appId] = manager;
			}
			return manager;
		}

		/// <summary>
		/// In this stub the event is only added to Recorded and written to the Unity log. The AWS
		/// SDK's manager queues events and submits them to the service.
		/// </summary>
		public void RecordEvent(CustomEvent e)
		{
			Recorded.Add(e);
			List<string> attributes = new List<string>();
			foreach (KeyValuePair<string, string> pair in e.Attributes)
				attributes.Add(pair.Key + "=" + pair.Value);
			List<string> metrics = new List<string>();
			foreach (KeyValuePair<string, double> pair in e.Metrics)
				metrics.Add(pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture));
			Debug.Log("[MobileAnalytics] " + e.EventType + " attrs{" + string.Join(", ", attributes) + "} metrics{" + string.Join(", ", metrics) + "}");
		}

		public void PauseSession()
		{
			RecordEvent(new CustomEvent("_session.pause"));
		}

		public void ResumeSession()
		{
			RecordEvent(new CustomEvent("_session.resume"));
		}
	}
}
