/*
 * Holds compile-time settings shared across the game: a reference screen size, a shot count, ad
 * unit identifiers and four in-app product identifiers.
 */
using UnityEngine;

public static class Constants {
	
	/// <summary>
	/// Being const, these values are copied into any code that reads them, so changing one needs
	/// that code to be rebuilt.
	/// </summary>
	public const float customWidth = 960;
	public const float customHeight = 640;
	public const int totalNumberOfShots = 14;
	public const string GamePlay_Banner_ID = "YOUR_GAMEPLAY_BANNER_ID";
	public const string Win_Interstitial_ID = "YOUR_WIN_INTERSTITIAL_ID";
	public const string Level_Interstitial_ID = "YOUR_LEVEL_INTERSTITIAL_ID";
	public const string Level_Interstitial_IDOnlyADMOB = "YOUR_LEVEL_INTERSTITIAL_ADMOB_ID";
	public const string IN_APP_PRODUCT_ID_1 = "com.zallavio.evbetor.coinpack1";
	public const string IN_APP_PRODUCT_ID_2 = "com.zallavio.evbetor.coinpack2";
	public const string IN_APP_PRODUCT_ID_3 = "com.zallavio.evbetor.coinpack3";
	public const string IN_APP_PRODUCT_ID_4 = "com.zallavio.evbetor.coinpack4";
}
