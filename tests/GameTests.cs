/*
 * Drives the game's scenes through the static Host, Input, Screen, Application and PlayerPrefs to
 * check each menu, purchase, ad, level-flow and in-level behaviour the game has. A test loads a
 * scene, sends the same messages its buttons or inputs would, and advances frames through Host. It
 * then asserts on PlayerPrefs, the Host log of outside calls, loaded build indexes or object
 * state. All tests share that static state, so each one rebuilds it in the constructor and the
 * assembly runs them one at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the game does, through the scenes the example builds, then the rules
// those rest on.
public class GameTests {
	/// <summary>
	/// xUnit builds a new instance for every test, so Reset then Register runs before each one.
	/// Without it, prefs, input and log lines would leak from the previous test.
	/// </summary>
	public GameTests() {
		Host.Reset();
		Scenes.Register();
	}

	/// <summary>
	/// Gives the loaded scene two frames before the test inspects or clicks anything in it.
	/// </summary>
	static void Load(string scene) {
		Application.LoadLevel(scene);
		Host.Frames(2);
	}

	static GameObject Find(string name) => Host.Find(name);
	static T Get<T>(string name) where T : class => Find(name).GetComponent<T>();
	/// <summary>
	/// Calls the handler by name on the named object, the same message a UI button would send, with
	/// an optional single argument.
	/// </summary>
	static void Click(string name, string method, object arg = null) => Find(name).SendMessage(method, arg);
	static int Count(string line) => Host.log.Count(l => l == line);
	static float Distance(string a, string b) => (Find(a).transform.position - Find(b).transform.position).magnitude;
	static void Show(string dialog) {
		Find(dialog).SetActive(true);
		Host.Frame();
	}

	/// <summary>
	/// A scene change counts as passing through the Loading scene when build index 4 is loaded
	/// after one frame and the target index after the next.
	/// </summary>
	static void AssertLoadsThroughLoading(int level) {
		Host.Frame();
		Assert.Equal(4, Application.loadedLevel);
		Host.Frame();
		Assert.Equal(level, Application.loadedLevel);
	}

	static float Steer => Get<CarController>("Bus").steer;

	/// <summary>
	/// Sets the whole mouse state at once and runs a frame. `down` marks the press frame and `held`
	/// keeps the button held for drags.
	/// </summary>
	static void Mouse(float x, float y, bool down, bool held) {
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mouseButtonDown = down;
		Input.mouseButton = held;
		Host.Frame();
	}

	/// <summary>
	/// Keeps exactly one touch in the list, so each call replaces the previous phase rather than
	/// adding a second finger.
	/// </summary>
	static void Touch(float x, float y, TouchPhase phase) {
		Input.touches.Clear();
		Input.touches.Add(new Touch { position = new Vector2(x, y), phase = phase });
		Host.Frame();
	}

	[Fact]
	public void MainMenuKeepsOneMusicAndStartMovesTheCamera() {
		Load("MainMenu");
		// Loading the menu twice checks that returning to it does not add a second Music object.
		Load("MainMenu");
		Assert.Single(Host.objects, o => o.name == "Music");
		float before = Distance("Main Camera", "bus selectionPos");
		Click("MainMenuScript", "StartButtonClick");
		Host.Frames(60);
		Assert.True(Distance("Main Camera", "bus selectionPos") < before * 0.5f);
	}

	[Fact]
	public void MainMenuLinksOpenTheirAddresses() {
		Load("MainMenu");
		foreach (var button in new[] { "LikeItButton_OnClickListener", "FBlikeButton_OnClickListener", "MoreButton_OnClickListener" })
			Click("MainMenuScript", button);
		// Each of the three link buttons must log one https OpenURL, and only one of them opens
		// the Facebook page.
		Assert.Equal(3, Host.log.Count(l => l.StartsWith("OpenURL: https://")));
		Assert.Equal(1, Count("OpenURL: https://www.facebook.com/ExampleStudio"));
	}

	[Fact]
	public void RemoveAdsIsAskedForAndTurnsAdsOffOnSuccess() {
		Load("MainMenu");
		Click("MainMenuScript", "RemoveAdsButton");
		Assert.Equal(1, Count("AndroidInAppPurchases.PurchaseItem: com.example.game.removeads (unpaid)"));
		// Ads stays 0 until the purchase callback arrives. Asking for the item alone changes
		// nothing.
		Assert.Equal(0, PlayerPrefs.GetInt("Ads"));
		Get<MainMenuScript>("MainMenuScript").PurchaseSuccessful("com.example.game.removeads");
		Assert.Equal(1, PlayerPrefs.GetInt("Ads"));
		Assert.False(Find("RemoveAds").activeInHierarchy);
	}

	[Fact]
	public void BusSelectionBrowsesLocksKeepsAndSelects() {
		Load("BusSelectionScene");
		Click("CanvasTruckSelect", "RightNavButton_OnClick");
		Assert.True(Find("LockedImg").activeInHierarchy);
		Click("CanvasTruckSelect", "LeftNavButton_OnClick");
		// Bus2 is unlocked between two clicks, so the lock image must reflect the pref as it is
		// when the bus is shown.
		PlayerPrefs.SetInt("Bus2", 1);
		Click("CanvasTruckSelect", "RightNavButton_OnClick");
		Assert.False(Find("LockedImg").activeInHierarchy);
		Assert.Equal(2, PlayerPrefs.GetInt("Selected Bus"));
		Click("CanvasTruckSelect", "RightNavButton_OnClick");
		// The right arrow hides on the last bus and the left arrow on the first, three buses in
		// all.
		Assert.False(Find("RightButton").activeInHierarchy);
		Click("CanvasTruckSelect", "LeftNavButton_OnClick");
		Click("CanvasTruckSelect", "LeftNavButton_OnClick");
		Assert.False(Find("LeftButton").activeInHierarchy);
		Host.Frames(30);
		Click("CanvasTruckSelect", "SelectBus");
		Assert.Equal(1, PlayerPrefs.GetInt("PackSelected"));
		// 400 frames lets the camera move all the way to the level selection point, within 0.1.
		Host.Frames(400);
		Assert.True(Distance("Main Camera", "level selectionPos") < 0.1f);
	}

	[Fact]
	public void UnlockAllIsAskedForAndUnlocksOnSuccess() {
		Load("BusSelectionScene");
		Click("CanvasTruckSelect", "UnlockAllBusClick");
		Assert.Equal(1, Count("AndroidInAppPurchases.PurchaseItem: com.example.game.unlock_all (unpaid)"));
		Assert.Equal(0, PlayerPrefs.GetInt("Bus1"));
		Get<BusSelectionScript>("CanvasTruckSelect").PurchaseSuccessful("com.example.game.unlock_all");
		// A successful unlock-all sets every bus flag to 1 and Levels Unlocked to 5.
		Assert.Equal(new[] { 1, 1, 1, 5 }, new[] { "Bus1", "Bus2", "Bus3", "Levels Unlocked" }.Select(k => PlayerPrefs.GetInt(k)));
	}

	[Fact]
	public void RateDialogShowsPastTwoLevelsAndTweensAway() {
		// With 3 levels unlocked the rate dialog opens at full scale. With 1 unlocked it stays
		// hidden.
		PlayerPrefs.SetInt("Levels Unlocked", 3);
		Load("MainMenu");
		Host.Frames(40);
		Assert.True(Find("RateBg").activeInHierarchy);
		Assert.Equal(Vector3.one, Find("RateBg").transform.localScale);
		Click("CanvasTruckSelect", "btnNotNowClick");
		Host.Frames(40);
		Assert.Equal(Vector3.zero, Find("RateBg").transform.localScale);
		Click("CanvasTruckSelect", "btnFeedBackClick");
		Assert.Equal(1, Count("OpenURL: market://details?id=com.example.game"));
		PlayerPrefs.SetInt("Levels Unlocked", 1);
		Load("MainMenu");
		Assert.False(Find("RateBg").activeInHierarchy);
	}

	[Fact]
	public void WatchedAdRewardsXp() {
		PlayerPrefs.SetInt("XP", 950);
		Load("MainMenu");
		Click("CanvasTruckSelect", "incentivizeUsers");
		// 950 plus the 100 XP reward gives 1050, which the XP text shows with a thousands
		// separator.
		Assert.Equal(1050, PlayerPrefs.GetInt("XP"));
		Assert.Equal("1,050", Get<Text>("XP").text);
	}

	[Fact]
	public void LevelSelectionShowsLocksStoresTheLevelAndFadesToLevel1() {
		PlayerPrefs.SetInt("Levels Unlocked", 2);
		Load("LevelSelectionScene");
		Host.Frames(70);
		// One interstitial is cached and then shown, and the cache call must be logged first.
		Assert.Equal(new[] { 1, 1 }, new[] { Count("Chartboost.cacheInterstitial"), Count("Chartboost.showInterstitial") });
		Assert.True(Host.log.IndexOf("Chartboost.cacheInterstitial") < Host.log.IndexOf("Chartboost.showInterstitial"));
		var levels = Find("Levels").transform;
		// Each level button's child 0 is its lock. With 2 unlocked, button 1 is open and button 2
		// is locked.
		Assert.False(levels.GetChild(1).GetChild(0).gameObject.activeInHierarchy);
		Assert.True(levels.GetChild(2).GetChild(0).gameObject.activeInHierarchy);
		Click("CanvasLevelSelect", "LevelButtonClick", 3);
		// Level 3 is locked, so clicking it leaves Selected Level at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("Selected Level"));
		Click("CanvasLevelSelect", "LevelButtonClick", 2);
		Assert.Equal("construction needed in the city , pick up the workers and lead them towards location.", PlayerPrefs.GetString("Objective"));
		Assert.Equal(new[] { 1, 2, 300 }, new[] { "Bus Stops Count", "Passengers Count", "Level Time" }.Select(k => PlayerPrefs.GetInt(k)));
		Host.Frames(40);
		// 40 frames after picking a level, build index 5 is loaded with BgSound present. After 40
		// more the AutoFade object is gone.
		Assert.Equal(5, Application.loadedLevel);
		Assert.NotNull(Find("BgSound"));
		Host.Frames(40);
		Assert.Null(Find("AutoFade"));
		PlayerPrefs.SetInt("Levels Unlocked", 7);
		Load("LevelSelectionScene");
		// With 7 unlocked, only buttons 7, 8 and 9 of 1 to 9 show their locks.
		Assert.Equal(new[] { 7, 8, 9 }, Enumerable.Range(1, 9).Where(i => Find("Levels").transform.GetChild(i).GetChild(0).gameObject.activeInHierarchy));
	}

	[Fact]
	public void ObjectiveShowsTheLevelAndStartsItThroughLoading() {
		PlayerPrefs.SetInt("Selected Level", 4);
		Load("ObjectiveScene");
		Assert.Equal("Kill 6 Fishermen", Get<Text>("Objective Text").text);
		var dialogs = Find("ObjectiveDialogs").transform;
		// Selected Level 4 activates dialog child 3 only, out of the 10.
		Assert.Equal(new[] { 3 }, Enumerable.Range(0, 10).Where(i => dialogs.GetChild(i).gameObject.activeInHierarchy));
		Click("Objective", "StartButtonClick");
		AssertLoadsThroughLoading(8);
	}

	[Fact]
	public void LoadingLoadsTheSceneAskedFor() {
		GameConstants.sceneToLoad = "Level7";
		Load("Loading");
		// The Loading scene reads the name in GameConstants.sceneToLoad, so "Level7" ends on build
		// index 11.
		Assert.Equal(11, Application.loadedLevel);
	}

	[Fact]
	public void LevelCompleteUnlocksRewardsResetsAndMovesOn() {
		PlayerPrefs.SetInt("Selected Level", 1);
		Load("Level1");
		Input.axes["Horizontal"] = 1;
		Host.Frames(10);
		// Steering is built up first, so the later check shows that completing the level sets it
		// back to 0.
		Click("Bus", "Pause", true);
		Assert.True(Steer > 0);
		Show("GameComplete");
		// Completing level 1 unlocks level 2 and sets XP to 1000.
		Assert.Equal(new[] { 2, 1000 }, new[] { PlayerPrefs.GetInt("Levels Unlocked"), PlayerPrefs.GetInt("XP") });
		Assert.Equal(0, Steer);
		Click("GameComplete", "RestartButtonClick");
		Host.Frames(2);
		Assert.Equal(5, Application.loadedLevel);
		Assert.False(Find("GameComplete").activeInHierarchy);
		Show("GameComplete");
		Click("GameComplete", "NextButtonClick");
		Assert.Equal(2, PlayerPrefs.GetInt("Selected Level"));
		// Next moves Selected Level from 1 to 2 and goes through Loading to index 5, leaving
		// timeScale at 1.
		AssertLoadsThroughLoading(5);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LevelFailedGoesToTheMainMenuThroughLoading() {
		Load("Level1");
		Show("GameFail");
		Click("GameFail", "MainMenuButtonClick");
		AssertLoadsThroughLoading(0);
	}

	[Fact]
	public void PauseShowsTheDialogAndItsButtonsWork() {
		Load("Level1");
		// While paused, a full Horizontal axis must leave steer at 0.
		Click("Pause", "PauseButtonClick");
		Input.axes["Horizontal"] = 1;
		Host.Frames(5);
		Assert.Contains(Host.drawn, d => d.texture.name == "Dialogs/Dialog_Pause");
		Assert.Equal(0, Steer);
		Input.axes["Horizontal"] = 0;
		// Clicks at x 440 with y 40, 110 and 180 hit the pause dialog's three buttons. The first
		// closes it and sets timeScale back to 1.
		Mouse(440, 40, true, false);
		Host.Frame();
		Assert.DoesNotContain(Host.drawn, d => d.texture.name == "Dialogs/Dialog_Pause");
		Assert.Equal(1, Time.timeScale);
		var pause = Find("Pause");
		Click("Pause", "PauseButtonClick");
		Host.Frame();
		Mouse(440, 110, true, false);
		Assert.Equal(new[] { 5, 1 }, new[] { Application.loadedLevel, (int)Time.timeScale });
		// The second button reloads index 5, so the Pause object found afterwards is a new
		// instance.
		Assert.NotSame(pause, Find("Pause"));
		Host.Frame();
		Click("Pause", "PauseButtonClick");
		Host.Frame();
		Mouse(440, 180, true, false);
		Assert.Equal(new[] { 4, 1 }, new[] { Application.loadedLevel, (int)Time.timeScale });
	}

	[Fact]
	public void SteeringWheelTurnsWithTheAxisAndTheMouseAndIsDrawn() {
		Load("Level1");
		Input.axes["Horizontal"] = 1;
		Host.Frames(40);
		Input.axes["Horizontal"] = 0;
		Host.Frame();
		Assert.Equal(1, Steer);
		// At full lock (steer 1) the wheel is drawn first in the list, at (20, 360, 110, 110)
		// turned 270 degrees. Steer is therefore the rotation divided by 270.
		Assert.Contains((Host.drawn[0].texture.name, Host.drawn[0].rect, Host.drawn[0].rotation), new[] { ("steering", new Rect(20, 360, 110, 110), 270f) });
		Click("Bus", "Idle");
		Mouse(25, 65, true, true);
		Mouse(75, 115, false, true);
		Host.Frame();
		// Dragging the mouse from (25, 65) to (75, 115) turns the wheel 90 degrees, so steer is
		// 90/270, about 0.333.
		Assert.Equal(90f / 270, Steer, 3);
	}

	[Fact]
	public void MapCameraFollowsTheBusHeading() {
		Load("Level1");
		Find("Bus").transform.localEulerAngles = new Vector3(0, 90, 0);
		Host.Frame();
		// A bus yaw of 90 degrees appears as a z rotation of 90 on the map camera.
		Assert.Equal(90, Find("MapCamera").transform.localEulerAngles.z, 2);
	}

	[Fact]
	public void WalkerEndsOnItsLastWaypointLeavingATrail() {
		Load("Level1");
		Host.Frames(130);
		Assert.Equal(Find("Stop2").transform.position, Find("Worker").transform.position);
		// After 130 frames the worker stands exactly on Stop2 and has left more than 60 trail
		// copies behind it.
		Assert.True(Host.objects.Count(o => o.name == "Trail(Clone)") > 60);
	}

	[Fact]
	public void DestinationMarkerPulses() {
		Load("Level1");
		var marker = Find("Destination").transform;
		float largest = 0;
		// Samples the marker scale once per frame over 100 frames. It peaks at 2 and ends below 1,
		// so it grows and shrinks.
		for (int i = 0; i < 100; i++, Host.Frame()) largest = System.Math.Max(largest, marker.localScale.x);
		Assert.Equal(2, largest, 3);
		Assert.True(marker.localScale.x < 1);
	}

	[Fact]
	public void GuiTextureKeepsItsPlaceOnALargerScreen() {
		Screen.width = 1600;
		Screen.height = 960;
		Load("Level1");
		// On a 1600 by 960 screen the logo's inset must stay at (20, 20, 200, 100).
		Assert.Equal(new Rect(20, 20, 200, 100), Get<GUITexture>("Logo").pixelInset);
	}

	[Fact]
	public void GrassLogsWhatEntersIt() {
		Load("Level1");
		Click("Grass", "OnTriggerEnter", Find("Bus").AddComponent<Collider>());
		Assert.Equal(1, Count("collison nae ?Bus"));
	}

	[Fact]
	public void UnityAdsVideoShowsOnceAdsAreReady() {
		// Uses a single frame instead of Load, so the first Show request arrives before ads are
		// ready and logs nothing. Three frames later it is shown once.
		Application.LoadLevel("Level1");
		Host.Frame();
		Click("UnityAds", "ShowUnityVideo");
		Assert.Equal(0, Count("Advertisement.Show"));
		Host.Frames(3);
		Assert.Equal(1, Count("Advertisement.Show"));
	}

	[Theory]
	[InlineData(1, "Level1")]
	[InlineData(2, "Level6")]
	[InlineData(3, "Level9")]
	public void NextPicksTheSceneOfTheNextLevel(int level, string scene) {
		PlayerPrefs.SetInt("Selected Level", level);
		Load("Level1");
		Show("GameComplete");
		Click("GameComplete", "NextButtonClick");
		Assert.Equal(scene, GameConstants.sceneToLoad);
	}

	[Fact]
	public void LastLevelUnlocksNothingMoreAndStaysSelected() {
		PlayerPrefs.SetInt("Selected Level", 10);
		PlayerPrefs.SetInt("Levels Unlocked", 10);
		Load("Level1");
		Show("GameComplete");
		// At level 10 of 10, completion does not raise Levels Unlocked and Next keeps Selected
		// Level at 10.
		Assert.Equal(10, PlayerPrefs.GetInt("Levels Unlocked"));
		Click("GameComplete", "NextButtonClick");
		Assert.Equal(10, PlayerPrefs.GetInt("Selected Level"));
		Host.Frame();
		// One frame later the game is on build index 2 rather than a level scene.
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void SteeringButtonsClampAndTouchCountsInsideTheWheelOnly() {
		Application.platform = RuntimePlatform.Android;
		Load("Level1");
		Click("Bus", "leftClick");
		Click("Bus", "leftClick");
		Host.Frames(2);
		// Two left clicks over two frames hold steer at the -1 clamp.
		Assert.Equal(-1, Steer);
		Click("Bus", "RightClick");
		Host.Frame();
		// One RightClick then moves it to -110/270, about -0.407.
		Assert.Equal(-110f / 270, Steer, 3);
		Click("Bus", "Idle");
		// On Android, a touch drag far from the wheel leaves steer at 0.
		Touch(600, 400, TouchPhase.Began);
		Touch(650, 350, TouchPhase.Moved);
		Assert.Equal(0, Steer);
		Touch(25, 70, TouchPhase.Began);
		Touch(25, 60, TouchPhase.Moved);
		Host.Frame();
		// A short drag that starts inside the wheel gives a small left turn, between -0.05 and
		// -0.03.
		Assert.InRange(Steer, -0.05f, -0.03f);
	}
}
