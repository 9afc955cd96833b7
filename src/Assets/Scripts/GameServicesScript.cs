using UnityEngine;

/// Games services (Google Play): signs the player in, reports scores and shows the leaderboard.
public class GameServicesScript : MonoBehaviour {

	void Start () {
		Social.localUser.Authenticate(success => { });
	}

	public void submitScore(string leaderboardId, int score) {
		Social.ReportScore(score, leaderboardId, success => { });
	}

	public void showLeaderBoard(string leaderboardId) {
		Social.ShowLeaderboardUI();
	}
}
