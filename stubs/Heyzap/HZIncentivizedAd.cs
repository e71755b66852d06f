// Stand-in for the Heyzap ad network SDK: no rewarded video is fetched or played; `nextVideo` ("ok", "skip", "fail" or "none") decides what the next fetch and show report.
using UnityEngine;

namespace Heyzap
{
	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		public static string nextVideo = "ok";

		static AdDisplayListener _listener;
		static bool _available;

		public static void SetDisplayListener(AdDisplayListener listener)
		{
			_listener = listener;
			_available = false;
		}

		public static void Fetch()
		{
			_available = nextVideo != "none";
			Debug.Log("[Heyzap] video fetch: " + (_available ? "available" : "fetch_failed"));
			Notify(_available ? "available" : "fetch_failed");
		}

		public static bool IsAvailable()
		{
			return _available;
		}

		public static void Show()
		{
			if (!_available)
			{
				Debug.Log("[Heyzap] video show: none available");
				return;
			}
			_available = false;
			if (nextVideo == "fail")
			{
				Debug.Log("[Heyzap] video show: failed");
				Notify("failed");
				return;
			}
			Debug.Log("[Heyzap] video show: " + (nextVideo == "skip" ? "skipped" : "watched"));
			Notify("audio_starting");
			Notify("audio_finished");
			Notify(nextVideo == "skip" ? "incentivized_result_incomplete" : "incentivized_result_complete");
		}

		static void Notify(string adState)
		{
			if (_listener != null)
				_listener(adState, "default");
		}
	}
}
