// Stand-in for the Fabric Answers analytics service: nothing is sent; each call is recorded in Logged and printed.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Fabric.Answers
{
	public static class Answers
	{
		public static readonly List<string> Logged = new List<string>();

		public static void LogLevelStart(string levelName)
		{
			Record("LogLevelStart " + levelName, "");
		}

		public static void LogLevelEnd(string levelName, double? score = null)
		{
			string attributes = score == null ? "" : "score=" + Text(score.Value);
			Record("LogLevelEnd " + levelName, attributes);
		}

		public static void LogPurchase(decimal? price = null, string currency = null, bool? success = null, string itemName = null)
		{
			string attributes = "price=" + Text(price) + ", currency=" + Text(currency) + ", success=" + Text(success) + ", itemName=" + Text(itemName);
			Record("LogPurchase", attributes);
		}

		public static void LogCustom(string eventName, Dictionary<string, object> customAttributes = null)
		{
			List<string> pairs = new List<string>();
			if (customAttributes != null)
			{
				foreach (KeyValuePair<string, object> pair in customAttributes)
					pairs.Add(pair.Key + "=" + Text(pair.Value));
			}
			Record("LogCustom " + eventName, string.Join(", ", pairs));
		}

		static void Record(string call, string attributes)
		{
			Logged.Add(attributes == "" ? call : call + " " + attributes);
			Debug.Log("[Answers] " + call + (attributes == "" ? "" : " {" + attributes + "}"));
		}

		static string Text(object value)
		{
			return value == null ? "null" : System.Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}
}
