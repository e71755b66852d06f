// Stand-in for Unity Analytics: nothing is sent; each call is recorded in Logged, printed, and answered Ok.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine.Analytics
{
	/// <summary>
	/// Only Ok is defined, so every call here reports success; Unity's enum also has failure
	/// results such as TooManyItems.
	/// </summary>
	public enum AnalyticsResult
	{
		Ok
	}

	public static class Analytics
	{
		public static readonly List<string> Logged = new List<string>();

		public static void SetUserId(string userId)
		{
			Record("SetUserId " + userId);
		}

		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			List<string> pairs = new List<string>();
			if (eventData != null)
			{
				foreach (KeyValuePair<string, object> pair in eventData)
					pairs.Add(pair.Key + "=" + Text(pair.Value));
			}
			return Record("CustomEvent " + customEventName + " {" + string.Join(", ", pairs) + "}");
		}

		public static AnalyticsResult Transaction(string productId, decimal amount, string currency, string receiptPurchaseData, string signature)
		{
			return Record("Transaction " + productId + " " + Text(amount) + " " + currency + " receipt=" + Text(receiptPurchaseData) + " signature=" + Text(signature));
		}

		static AnalyticsResult Record(string line)
		{
			Logged.Add(line);
			Debug.Log("[UnityAnalytics] " + line);
			return AnalyticsResult.Ok;
		}

		static string Text(object value)
		{
			return value == null ? "null" : System.Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}
}
