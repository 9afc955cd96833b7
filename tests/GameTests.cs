/*
 * Each test plays the game through the stub engine. The constructor's Scene.Build clears the
 * Engine lists, PlayerPrefs and Resources and builds the scene again, and its first frame runs
 * every script's Start. A test then drives input with Engine.Frame, Scene.Wall and Scene.Hit and
 * checks velocities, the host log, the frame's drawn text and PlayerPrefs. Dispose then fails the
 * test if a script exception was logged. Parallel runs are off because Engine, PlayerPrefs and
 * Resources are static state shared by all tests.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test plays a new scene, from the example's, through the game's own scripts; none may log a script's exception.
public class GameTests : IDisposable {
	/// <summary>
	/// Looked up on each access, because each test builds new objects and any reference kept from
	/// an earlier scene would point outside Engine.objects.
	/// </summary>
	static PlayerMovementScript player => GameObject.Find("will").GetComponent<PlayerMovementScript>();
	static Rigidbody2D body => player.rigidbody2D;

	public GameTests() {
		Scene.Build();
		// Without this frame no script has its started flag set, so the first frame of the test
		// would run Start and Update together.
		Engine.Frame();
	}

	/// <summary>
	/// Engine.Safe catches each exception a script throws and logs it with this prefix, so this
	/// check is the only way such a failure makes a test fail.
	/// </summary>
	public void Dispose() => Assert.DoesNotContain(Engine.log, entry => entry.StartsWith("Exception"));

	/// <summary>
	/// Matches a substring, so a prefix such as "sendEvent(Pantalla_Menu, " passes whatever
	/// arguments follow it.
	/// </summary>
	static bool Logged(string text) => Engine.log.Any(entry => entry.Contains(text));

	static void Frames(float seconds) {
		// Runs frames while i < seconds / deltaTime, so a whole number of 0.02 s frames covers at
		// least the span; 9 seconds gives about 450 frames.
		for (int i = 0; i < seconds / Engine.deltaTime; i++)
			Engine.Frame();
	}

	/// A player who has seen the tutorial taps to swim.
	static void Swim() {
		// Without this pref the first tap only shows the tutorial, as
		// FirstTapShowsTheTutorialAndTheNextStartsSwimming checks, and the fish does not swim.
		PlayerPrefs.SetString("FirstTime", "NO");
		Engine.Frame(touch: true);
	}

	static void Bounce() {
		Scene.Wall();
		Engine.Frame();
	}

	static void GameOver() {
		// The first hit costs one health and the second ends the game. Each hit is followed by its
		// own frame so the game can react before the next hit.
		Scene.Hit();
		Engine.Frame();
		Scene.Hit();
		Engine.Frame();
	}

	[Fact]
	public void StartPlaysMusicRegistersForPushAndShowsBubblesEveryNineSeconds() {
		Assert.True(player.music.isPlaying);
		Assert.True(Logged("GCMDradevex.init(YOUR_PUSH_APP_ID, "));
		Assert.Single(Engine.objects, o => o.name == "Bubbles");
		Frames(9);
		Assert.Equal(2, Engine.objects.Count(o => o.name == "Bubbles"));
	}

	[Fact]
	public void FirstTapShowsTheTutorialAndTheNextStartsSwimming() {
		Engine.Frame(touch: true);
		Assert.Contains(Engine.drawn, text => text.StartsWith("TAP ON THE SCREEN TO MAKE THE FISH JUMP."));
		Assert.Equal(0, body.velocity.x);
		Engine.Frame(touch: true);
		Assert.Equal(3, body.velocity.x);
		Assert.True(Logged("DradevexFlurryUnityClient.sendEvent(Pantalla_Juego, Company, Organico)"));
	}

	[Fact]
	public void NoTutorialAfterTheFirstLaunch() {
		Swim();
		Assert.Equal(3, body.velocity.x);
	}

	[Theory]
	[InlineData(-3f, 270f)]
	[InlineData(-1f, 200f)]
	[InlineData(1f, 70f)]
	[InlineData(0f, 0f)]
	public void TapJumpsByVerticalSpeed(float speed, float force) {
		Swim();
		body.velocity = new Vector2(3, speed);
		Engine.Frame(touch: true);
		// The tap's force is stepped in the same frame, together with gravity at scale 0.5. For
		// speed -3 and force 270 this gives -3 + (270 - 4.905) * 0.02 = 2.3019.
		Assert.Equal(speed + (force - 9.81f * 0.5f) * Engine.deltaTime, body.velocity.y, 3);
		Assert.Equal(force > 0, Logged("AudioSource.Play(jump)"));
	}

	[Fact]
	public void BounceFlipsScoresAndBringsEnemiesOutOnTheOtherWall() {
		Swim();
		Bounce();
		Assert.Equal(-3, body.velocity.x);
		Assert.Contains("1", Engine.drawn);
		Frames(0.6f);
		Assert.Equal(1, Scene.Out(player.pinchosIzq));
		Assert.Equal(0, Scene.Out(player.pinchosDrch));
	}

	[Theory]
	[InlineData(0, 1, 3)]
	[InlineData(4, 2, 3)]
	[InlineData(7, 3, 3)]
	[InlineData(12, 4, 3)]
	[InlineData(17, 5, 3)]
	[InlineData(21, 5, 4)]
	[InlineData(25, 6, 3)]
	[InlineData(40, 6, 4)]
	[InlineData(60, 7, 4)]
	public void EnemiesAndSpeedFollowTheDifficultyTable(int bounces, int enemies, float speed) {
		// Each row pairs a starting bounce count with the number of right-wall enemies out before
		// the first tap and the horizontal speed after it.
		player.Restart(bounces);
		Assert.Equal(enemies, Scene.Out(player.pinchosDrch));
		Swim();
		Assert.Equal(speed, body.velocity.x);
	}

	[Theory]
	[InlineData(0, false)]
	[InlineData(1, true)]
	public void RecordBannerOnlyPastABestAboveZero(int best, bool banner) {
		PlayerPrefs.SetInt("record", best);
		Swim();
		Bounce();
		Bounce();
		Assert.Equal(banner, GameObject.Find("Record") != null);
	}

	[Fact]
	public void FirstHitHurtsAndTheSecondEndsTheGame() {
		Swim();
		Scene.Hit();
		Engine.Frame();
		Assert.Equal(1, player.playerHealth);
		Assert.False(player.gameOver);
		Scene.Hit();
		Engine.Frame();
		Assert.True(player.gameOver);
		// Child 1 of the fish is "eyes", because Scene.Build parents "tap" to it first.
		Assert.Equal("Sprites/Character/OJOS2", player.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(Logged("AudioSource.Play(fail)") && Logged("sendEvent(Pantalla_Menu, ") && Logged("Social.ReportScore(0, YOUR_LEADERBOARD_ID)"));
		// Engine.drawn is cleared before each frame's OnGUI, so this is exactly what the last
		// frame drew, in order, with GUI.Button adding brackets.
		Assert.Equal(new[] { "GAME OVER", "Current :0 bounces", "  Best  :0 bounces", "[CONTINUE]", "[RESTART]", "[ACHIEVEMENTS]", "[LEADERBOARD]", "[SHARE]" }, Engine.drawn);
	}

	[Theory]
	[InlineData(1, 2)]
	[InlineData(5, 5)]
	public void BestSavedAtGameOverOnlyWhenBeaten(int best, int saved) {
		PlayerPrefs.SetInt("record", best);
		Swim();
		Bounce();
		Bounce();
		GameOver();
		Assert.Equal(saved, PlayerPrefs.GetInt("record"));
	}

	[Fact]
	public void AnAdEveryThirdGameOverAndNoneOnTheOthers() {
		Swim();
		for (int game = 0; game < 3; game++) {
			// The log holds every entry since the scene was built, so passing this check three
			// times shows that no ad came in the first two games.
			Assert.False(Logged("loadAndShowOfferWall") || Logged("AdBanner("));
			GameOver();
			Engine.Frame(press: "RESTART");
			Engine.Frame(touch: true);
		}
		// Either ad call is accepted after the third game over.
		Assert.True(Logged("OfferWallUnityBridge.loadAndShowOfferWall(currentActivity, YOUR_OFFERWALL_APP_ID)") || Logged("DradevexUnityAdBridge.AdBanner(currentActivity, YOUR_BANNER_ZONE_ID, 3)"));
	}

	[Fact]
	public void FiveSafeTouchesHealAHurtFish() {
		Swim();
		Scene.Hit();
		// Four safe bounces leave the hurt fish at 1 health, and the fifth brings it back to 2.
		for (int touch = 0; touch < 4; touch++)
			Bounce();
		Assert.Equal(1, player.playerHealth);
		Bounce();
		Assert.Equal(2, player.playerHealth);
	}

	[Theory]
	[InlineData(5, true)]
	[InlineData(12, false)]
	public void AchievementAtAThresholdOnlyWhileTheRecordIsLower(int record, bool reported) {
		PlayerPrefs.SetInt("record", record);
		player.Restart(11);
		Swim();
		Bounce();
		Engine.Frame();
		Assert.Equal(reported, Logged("Social.ReportProgress(YOUR_ACHIEVEMENT_ID_12, 100)"));
	}

	[Fact]
	public void GameOverButtonsAndRestartResettingHealthSpeedEnemiesAndScore() {
		player.Restart(21);
		Swim();
		GameOver();
		Engine.Frame(press: "ACHIEVEMENTS");
		Engine.Frame(press: "LEADERBOARD");
		Engine.Frame(press: "SHARE");
		Assert.True(Logged("Social.ShowAchievementsUI()") && Logged("Social.ShowLeaderboardUI()") && Logged("SharePluginUnity.share(currentActivity, "));
		Engine.Frame(press: "RESTART");
		Engine.Frame();
		Assert.Equal(new[] { "TAP TO START", "DEAL WITH IT!" }, Engine.drawn);
		Assert.Equal(2, player.playerHealth);
		Assert.Equal(0, player.getRebounds());
		Assert.Equal(1, Scene.Out(player.pinchosDrch));
		Engine.Frame(touch: true);
		Assert.Equal(3, body.velocity.x);
	}

	[Theory]
	[InlineData(0, 0, true)]
	[InlineData(1, 0, false)]
	public void ContinueSpendsAHeldContinueAndKeepsTheBounces(int held, int left, bool over) {
		Swim();
		Bounce();
		GameOver();
		// Set after the game over, so the CONTINUE screen reads this count.
		PlayerPrefs.SetInt(Constants.PREFS_CONTINUES, held);
		Engine.Frame(press: "CONTINUE");
		Engine.Frame(press: "USE CONTINUE");
		Assert.Equal(left, PlayerPrefs.GetInt(Constants.PREFS_CONTINUES));
		Assert.Equal(over, player.gameOver);
		Assert.Equal(1, player.getRebounds());
	}

	[Fact]
	public void VideoRewardsReclaimedOnFocusAddToTheContinues() {
		GameOver();
		PlayerPrefs.SetInt(Constants.PREFS_CONTINUES, 1);
		Engine.Frame(press: "CONTINUE");
		Engine.Frame(press: "WATCH VIDEO");
		Assert.True(Logged("DradevexUnityIncentBridge.LoadRequest(currentActivity, YOUR_INCENT_ZONE_ID_ANDROID)"));
		Engine.Focus();
		Assert.True(Logged("DradevexUnityIncentBridge.ReclaimRewards(currentActivity, YOUR_INCENT_APP_ID)"));
		// Stands in for the Android side sending the reward as a string. The 1 continue held plus
		// 2 gives the 3 drawn.
		GameObject.Find("DradevexIncentSDK").SendMessage("RewardReceived", "2");
		Engine.Frame();
		Assert.Contains("CONTINUES: 3", Engine.drawn);
	}

	[Fact]
	public void SoundButtonIsOnByDefaultAndTogglesTheMusic() {
		GameObject sound = GameObject.Find("Sound");
		Assert.Equal("ON", PlayerPrefs.GetString("sonido"));
		// Giving under both marks a touch and makes Physics.Raycast hit the Sound object.
		Engine.Frame(under: sound);
		Assert.Equal("OFF", PlayerPrefs.GetString("sonido"));
		Assert.Equal("Sprites/sonido_off", sound.GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(player.music.isPlaying);
		Engine.Frame(under: sound);
		Assert.Equal("Sprites/sonido_on", sound.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(player.music.isPlaying);
	}

	[Fact]
	public void BannerShowsTheServersImageAndATouchOpensItsLink() {
		Engine.Frame();
		GameObject banner = GameObject.Find("CrossSelling");
		Assert.Equal(64, banner.GetComponent<SpriteRenderer>().sprite.texture.width);
		Assert.True(Logged("sendEvent(crosseling_mostrado, "));
		Engine.Frame(under: banner);
		Assert.True(Logged("sendEvent(crosseling_clicado, ") && Logged("Application.OpenURL(https://play.google.com/store/apps/details?id=com.dradevex.crossselling)"));
	}

	[Fact]
	public void CloseButtonClosesTheBannerWithNoLinkOpened() {
		Engine.Frame(under: GameObject.Find("boton_x"));
		Engine.Frame();
		Assert.Null(GameObject.Find("CrossSelling"));
		Assert.False(Logged("OpenURL"));
	}

	[Fact]
	public void FailedRequestOrNoImageLeavesTheBannerWithoutAnImageAndTheGamePlaying() {
		// Nothing is expected to answer on port 1, so WWW records an error instead of throwing.
		Scene.Build("http://127.0.0.1:1/cross_selling/index.php");
		Frames(0.1f);
		// The image address is the server's JSON endpoint, so the bytes that come back fail
		// LoadImage's PNG check.
		GameObject.Find("CrossSelling").SendMessage("ParseJSON", "{\"url_image\": \"" + CrossSellingServer.Url + "\"}");
		Frames(0.1f);
		Assert.Null(GameObject.Find("CrossSelling").GetComponent<SpriteRenderer>().sprite);
		Assert.False(Logged("crosseling_mostrado"));
		Swim();
		Assert.Equal(3, body.velocity.x);
	}

	[Fact]
	public void BackKeyQuits() {
		// The key is held for this one frame only. Application.Quit sets Engine.quit, which also
		// ends the console host's loop.
		Engine.Frame(key: KeyCode.Escape);
		Assert.True(Engine.quit);
	}
}
