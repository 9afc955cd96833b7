/*
 * Draws the continue dialog on every OnGUI pass once showDialogContinue sets its flag, until a
 * button hides it. The count is reread from PlayerPrefs each frame; spending one stores the count
 * less one and restarts the player with its current rebounds.
 */
using UnityEngine;

/// Continue dialog: the continues held, one spent to resume the game with its bounces, a video for more.
public class UDialog : MonoBehaviour {

	public PlayerMovementScript player;
	public GUIStyle estilo;
	bool showed = false;

	public void showDialogContinue() {
		showed = true;
	}

	void OnGUI() {
		if (!showed)
			return;

		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.width / Constants.DEFAULT_NATIVE_WIDTH, Screen.height / Constants.DEFAULT_NATIVE_HEIGHT, 1));
		float x = (Constants.DEFAULT_NATIVE_WIDTH - Constants.DEFAULT_DIALOG_WIDTH) / 2;
		float y = (Constants.DEFAULT_NATIVE_HEIGHT - Constants.DEFAULT_DIALOG_HEIGHT) / 2;
		int continues = PlayerPrefs.GetInt(Constants.PREFS_CONTINUES);

		GUI.Label(new Rect(x, y, Constants.DEFAULT_DIALOG_WIDTH, 100), "CONTINUES: " + continues, estilo);

		// The button is tested before the count, so it is drawn even at zero continues, where a
		// press does nothing.
		if (GUI.Button(new Rect(x, y + 200, Constants.DEFAULT_DIALOG_WIDTH, 100), "USE CONTINUE", estilo) && continues > 0)
		{
			PlayerPrefs.SetInt(Constants.PREFS_CONTINUES, continues - 1);
			showed = false;
			player.Restart(player.getRebounds());
		}

		if (GUI.Button(new Rect(x, y + 350, Constants.DEFAULT_DIALOG_WIDTH, 100), "WATCH VIDEO", estilo))
			DradevexIncentSDK.requestIncentWithId(Constants.DRADEVEX_SDK_INCENT_ZONEID_ANDROID);

		if (GUI.Button(new Rect(x, y + 500, Constants.DEFAULT_DIALOG_WIDTH, 100), "CLOSE", estilo))
			showed = false;
	}
}
