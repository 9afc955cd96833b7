using UnityEngine;

/// Global constants.
public class Constants {

	/// Width of the canvas that native showAlert uses
	public const float DEFAULT_NATIVE_WIDTH = 768;

	/// Height of the canvasthat native showAlert uses
	public const float DEFAULT_NATIVE_HEIGHT = 1024;

	/// Share dialog rectangle width
	public const float DEFAULT_DIALOG_WIDTH = 700; 

	/// Share dialog rectangle height
	public const float DEFAULT_DIALOG_HEIGHT = 720;
	/// <summary>
	/// The interstitial zone has a shared constant plus an Android one, while the incentivized zone
	/// has only per-platform constants.
	/// </summary>
	public const string DRADEVEX_SDK_INCENT_ZONEID_ANDROID = "YOUR_INCENT_ZONE_ID_ANDROID";
	public const string DRADEVEX_SDK_INTERSTITIAL_ZONEID = "YOUR_INTERSTITIAL_ZONE_ID";
	public const string DRADEVEX_SDK_INCENT_ZONEID_IOS = "YOUR_INCENT_ZONE_ID_IOS";
	public const string DRADEVEX_SDK_INTERSTITIAL_ZONEID_ANDROID = "YOUR_INTERSTITIAL_ZONE_ID_ANDROID";

	// Preferences
	public const string PREFS_CONTINUES = "PREFS_CONTINUES";
}
