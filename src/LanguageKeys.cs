namespace Common
{
	/// <summary>
	/// Ids of the menu texts in GameText.
	/// </summary>
	public static class LanguageKeys
	{
		public const int VideoWatchAdsTitle = 10;
		public const int VideoNoAdsTitle = 11;
		public const int MainMenuPlay = 12;
		public const int MainMenuRestorePurchases = 13;
		public const int MainMenuNoAds = 14;
		public const int ResetProgressText = 15;
		public const int ResetProgressYes = 16;
		public const int ResetProgressNo = 17;
	}
}
