// Stand-in for the Heyzap ad network SDK: no banner is fetched or drawn; a show loads a 320x50 banner at once, or fails while `failing` is set.
using UnityEngine;

namespace Heyzap
{
	public static class HZBannerAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		public static bool failing;

		static AdDisplayListener _listener;
		static Rect _banner = new Rect(0, 0, 0, 0);
		static bool _loaded;

		public static void SetDisplayListener(AdDisplayListener listener)
		{
			_listener = listener;
			_banner = new Rect(0, 0, 0, 0);
			_loaded = false;
		}

		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			string position = options == null ? null : options.Position;
			if (failing)
			{
				_banner = new Rect(0, 0, 0, 0);
				_loaded = false;
				Debug.Log("[Heyzap] banner error (position " + position + ")");
				Notify("error");
			}
			else
			{
				_banner = new Rect(0, 0, 320, 50);
				_loaded = true;
				Debug.Log("[Heyzap] banner loaded (position " + position + ")");
				Notify("loaded");
			}
		}

		public static void Hide()
		{
			Debug.Log("[Heyzap] banner hidden");
		}

		public static bool GetCurrentBannerDimensions(ref Rect banner)
		{
			banner = _banner;
			return _loaded;
		}

		static void Notify(string adState)
		{
			if (_listener != null)
				_listener(adState, "default");
		}
	}
}
