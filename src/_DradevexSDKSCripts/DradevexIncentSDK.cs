/*
 * Wraps an Android Java bridge class for rewarded ("incent") ads. Each static method looks up the
 * current Unity activity and the bridge class, then posts the bridge call onto the Android UI
 * thread. The method returns before that call runs. Results come back through RewardReceived, an
 * instance method on a GameObject, which adds the reward amount to the continues count stored in
 * PlayerPrefs.
 */
using UnityEngine;
using System.Runtime.InteropServices;

/// Public API, functions wrapper from related platforms.
public class DradevexIncentSDK : MonoBehaviour {

	public static int TopLeft = 0;
	public static int TopCenter = 1;
	public static int TopRight = 2;
	public static int Centered = 3;
	public static int BottomLeft = 4;
	public static int BottomCenter = 5;
	public static int BottomRight = 6;

	public static void requestIncentWithId(string zoneID) {
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaClass unityGate = new AndroidJavaClass("com.dradevex.adsmobusi.DradevexUnityIncentBridge");
		
		// Wrapping the bridge call in a runnable makes it run on the Android UI thread instead of
		// Unity's thread. The lambda captures activity and zoneID.
		activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
		                                                       {
			unityGate.CallStatic("LoadRequest", activity, zoneID);
		}));
	}
	
	public static void reclaimRewards(string zoneID) {
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaClass unityGate = new AndroidJavaClass("com.dradevex.adsmobusi.DradevexUnityIncentBridge");
		
		activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
		                                                       {
			unityGate.CallStatic("ReclaimRewards", activity, zoneID);
		}));
	}

	/// <summary>
	/// Returns nothing itself: the query is only posted, so any answer can only arrive later and
	/// asynchronously.
	/// </summary>
	public static void hasPendingRewards() {
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaClass unityGate = new AndroidJavaClass("com.dradevex.adsmobusi.DradevexUnityIncentBridge");
		
		activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
		                                                       {
			unityGate.CallStatic("HasPendingRewards", activity);
		}));
	}

	/// The incent bridge's answer, through UnitySendMessage: the reward's amount becomes continues.
	public void RewardReceived(string amount) {
		// Read, add, write. A missing key reads as 0, so a first reward of "3" stores 3 and a
		// later "2" makes it 5. int.Parse throws on a non-integer amount, which leaves the stored
		// value unchanged.
		PlayerPrefs.SetInt(Constants.PREFS_CONTINUES, PlayerPrefs.GetInt(Constants.PREFS_CONTINUES) + int.Parse(amount));
	}
	

	[DllImport("__Internal")]
	private static extern void LoadRequest(string zoneId);

	[DllImport("__Internal")]
	private static extern void ReclaimRewards();

	[DllImport("__Internal")]
	private static extern void HasPendingRewards();
};
