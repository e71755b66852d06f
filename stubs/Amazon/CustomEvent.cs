// Stand-in for the AWS mobile analytics event: holds its type, attributes and metrics; a later add with the same name replaces.
using System.Collections.Generic;

namespace Amazon.MobileAnalytics.MobileAnalyticsManager
{
	public class CustomEvent
	{
		public readonly IDictionary<string, string> Attributes = new Dictionary<string, string>();
		public readonly IDictionary<string, double> Metrics = new Dictionary<string, double>();

		public string EventType { get; }

		public CustomEvent(string eventType)
		{
			EventType = eventType;
		}

		public void AddAttribute(string name, string value)
		{
			Attributes[name] = value;
		}

		public void AddMetric(string name, double value)
		{
			Metrics[name] = value;
		}
	}
}
