using UnityEngine;

/// Public API of the ad SDK: banners, at the positions DradevexIncentSDK declares.
public class DradevexAdSDK : DradevexIncentSDK {

	/// <summary>
	/// Runs on the Android UI thread; position is a DradevexIncentSDK constant such as Centered
	/// (3).
	/// </summary>
	public static void AdBanner(string zoneID, int position) {
		AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass unityGate = new AndroidJavaClass("com.dradevex.adsmobusi.DradevexUnityAdBridge");
		activity.Call("runOnUiThread", new AndroidJavaRunnable(() => unityGate.CallStatic("AdBanner", activity, zoneID, position)));
	}
}
