/*
 * Maps the running platform to its store: Android to Google Play, iPhone to the App Store, and
 * anything else, the editor included, to NONE.
 */
using UnityEngine;

public enum ESTORE
{
	NONE,
	GOOGLE_PLAY,
	APPLE_APP_STORE
}

public static class StorePlugin
{
	public static ESTORE CurrentStore
	{
		get
		{
			switch (Application.platform)
			{
				case RuntimePlatform.Android:
					return ESTORE.GOOGLE_PLAY;
				case RuntimePlatform.IPhonePlayer:
					return ESTORE.APPLE_APP_STORE;
				default:
					return ESTORE.NONE;
			}
		}
	}

	public static string CurrentStore_Name
	{
		get { return CurrentStore.ToString(); }
	}
}
