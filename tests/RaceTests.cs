/*
 * Drives whole races through the example's command console and checks what the player would see:
 * car choice, pickups, crashes, lives, track pieces and the end-of-race menus. Each test calls
 * Play.Start first so saved prefs and static game values begin empty, then Play.Race to load a
 * scene, then feeds commands with Play.Run and reads the console output or scene objects. Several
 * tests call Race again mid-test to reload the track without resetting prefs.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
	static CarCollisionTester Car { get { return Play.Get<CarCollisionTester>("Mini_Cooper"); } }

	/// <summary>
	/// Sets the car moving at speedBefore on x, lets one frame pass, fires a collision with the
	/// tagged object, then sets speedAfter and lets eight frames settle. It returns everything
	/// printed, so callers can look for sound lines: Crash("Rock", 10, 0) sends "velocity
	/// Mini_Cooper 10 0 0" and then a stop.
	/// </summary>
	static string Crash(string tag, float speedBefore, float speedAfter)
	{
		return Play.Run("velocity Mini_Cooper " + speedBefore + " 0 0", "frames 1", "collide Mini_Cooper " + tag,
			"velocity Mini_Cooper " + speedAfter + " 0 0", "frames 8");
	}

	/// <summary>
	/// With no car given, the race is expected to fall back to Mini_Cooper and mark that play came
	/// from gameplay. Reloading scene 3 with another car must swap both the active car and the HUD
	/// thumbnail.
	/// </summary>
	[Fact]
	public void TheChosenCarIsActiveWithItsThumbnail()
	{
		Play.Start();
		Play.Race(1, 1);
		Assert.Equal("Mini_Cooper", Constants.currentVehicleName);
		Assert.True(Play.Obj("Mini_Cooper").active);
		Assert.Null(Play.Obj("Van"));
		Assert.Equal("Car_Slider_bar_01", Play.Get<ThumbChanger>("HUD").thumbSprite.spriteName);
		Assert.True(Constants.IsCommingFromGamePlay);
		Play.Race(3, 1, "Lamborghini_350GT");
		Assert.True(Play.Obj("Lamborghini_350GT").active);
		Assert.Null(Play.Obj("Mini_Cooper"));
		Assert.Equal("Lambor-sprint-icon", Play.Get<ThumbChanger>("HUD").thumbSprite.spriteName);
	}

	/// <summary>
	/// The gem pref starts at 5, so one pickup should leave it at 6 while the HUD count starts from
	/// 0. minorColls is set to 2 so that the health kit's heal of one hit can be seen.
	/// </summary>
	[Fact]
	public void AGemRaisesTheHudAndTheWalletAndAKitHealsAndCounts()
	{
		Play.Start(("GEMS", 5));
		Play.Race(1, 1);
		string said = Play.Run("trigger Mini_Cooper Gem_1");
		Assert.Contains("Sound: gem", said);
		Assert.Equal(1, Play.Hud.gem);
		Assert.Equal(6, PlayerPrefs.GetInt("GEMS"));
		Assert.Null(Play.Obj("Gem_1"));
		Assert.Equal(new Vector3(2, 0, 0).x, Play.Obj("GemEffect(Clone)").transform.position.x);
		Car.minorColls = 2;
		Play.Run("trigger Mini_Cooper HealthKit_1");
		Assert.Equal(1, Car.minorColls);
		Assert.Equal(1, Play.Hud.healthKitCount);
		Assert.NotNull(Play.Obj("HealthEffect(Clone)"));
		Assert.Null(Play.Obj("HealthKit_1"));
	}

	/// <summary>
	/// Passing WayPoint_1 first gives the restart a place to return to. Right after a major hit,
	/// car control and camera follow are expected to be off. After 30 frames they are back on, one
	/// life is gone, the car is at x 50 and it is standing still.
	/// </summary>
	[Fact]
	public void ACrashWithLivesLeftRestartsAtTheLastWayPoint()
	{
		Play.Start();
		Play.Race(1, 1);
		Play.Run("trigger Mini_Cooper WayPoint_1");
		string said = Crash("Rock", 10, 0);
		Assert.Contains("Sound: major-crash", said);
		Assert.False(Play.Get<CarMain>("MAIN").enabled);
		Assert.False(Camera.main.GetComponent<CamSmoothFollow>().enabled);
		Play.Run("frames 30");
		Assert.Equal(2, Play.Hud.life);
		Assert.Equal(50, Play.Obj("Mini_Cooper").transform.position.x);
		Assert.True(Play.Get<CarMain>("MAIN").enabled);
		Assert.True(Camera.main.GetComponent<CamSmoothFollow>().enabled);
		Assert.Equal(0, Play.Get<Rigidbody>("Mini_Cooper").velocity.magnitude);
	}

	/// <summary>
	/// Three checks in one test: minor hits, standing still on a surface and driving off track. A
	/// hit at speed 3 counts as minor and tints the passengers. After the recover button clears it,
	/// three more hits leave lives at 3, but a fourth costs a life and resets the count. Rock at
	/// rest costs a life while Road at speed 5 does not. Off track, the warning shows first and a
	/// life is lost only later.
	/// </summary>
	[Fact]
	public void MinorHitsStuckCarsAndOffTrackDrivingFollowTheirRules()
	{
		Play.Start();
		Play.Race(1, 1);
		Assert.Contains("Sound: minor-crash", Crash("Traffic", 3, 0));
		Assert.Equal(1, Car.minorColls);
		Assert.True(Car.healthRecoverBtn.active);
		Assert.Equal(0.84f, Car.pessangers[0].color.g);
		Play.Run("click RecoverCompleteHealth");
		Assert.Equal(0, Car.minorColls);
		Assert.False(Car.healthRecoverBtn.active);
		Crash("Traffic", 3, 0);
		Crash("Traffic", 3, 0);
		Crash("Traffic", 3, 0);
		Assert.Equal(3, Play.Hud.life);
		Crash("Traffic", 3, 0);
		Play.Run("frames 30");
		Assert.Equal(2, Play.Hud.life);
		Assert.Equal(0, Car.minorColls);

		Play.Race(1, 1);
		Assert.DoesNotContain("crash", Crash("Road", 10, 0));
		Play.Run("velocity Mini_Cooper 5 0 0", "stay Mini_Cooper Road", "frames 30");
		Assert.Equal(3, Play.Hud.life);
		Play.Run("velocity Mini_Cooper 0 0 0", "stay Mini_Cooper Rock", "frames 30");
		Assert.Equal(2, Play.Hud.life);

		Play.Race(1, 1);
		Play.Run("velocity Mini_Cooper 5 0 0", "stay Mini_Cooper OffTrack", "frames 50");
		Assert.True(Car.WarningSign.active);
		Assert.True(Car.wentOffTrack);
		Assert.Equal(3, Play.Hud.life);
		Play.Run("frames 80");
		Assert.Equal(2, Play.Hud.life);
		Assert.False(Car.WarningSign.active);
	}

	/// <summary>
	/// Life is set to 1 so that this crash ends the game. The Total expected is distance plus gems
	/// plus kits: 10 + 1 + 1 = 12. The three extra frames let the labels finish counting while
	/// timeScale is 0.
	/// </summary>
	[Fact]
	public void TheCrashThatTakesTheLastLifeOpensGameOverWithTheCounts()
	{
		Play.Start();
		Play.Race(1, 1);
		Play.Hud.life = 1;
		Play.Run("trigger Mini_Cooper Gem_1", "trigger Mini_Cooper HealthKit_1", "velocity Mini_Cooper 10 0 0", "frames 50");
		Crash("Rock", 10, 0);
		Play.Run("frames 30");
		Assert.Equal(0, Play.Hud.life);
		Assert.True(Play.Obj("GameOver").active);
		Assert.Null(Play.Obj("CompletedMenu"));
		Assert.Null(Play.Obj("InCompleteMenu"));
		Assert.Equal(0, Time.timeScale);
		Play.Run("frames 3");
		Assert.Equal("10 m", Play.Text("GameOver/Distance"));
		Assert.Equal("1", Play.Text("GameOver/Gems"));
		Assert.Equal("1", Play.Text("GameOver/HealthKits"));
		Assert.Equal("12", Play.Text("GameOver/Total"));
	}

	/// <summary>
	/// Crossing WayPoints 1 and 2 leaves both track sets in place. Going back through 1 and then on
	/// to 3 drops Set_01, and WayPoint_4 drops Set_02 and finishes mission 1. Progress is saved as
	/// one completed mission.
	/// </summary>
	[Fact]
	public void PassingAllWayPointsAddsAndRemovesPatchesAndEndsTheMission()
	{
		Play.Start();
		Play.Race(1, 1);
		Play.Run("trigger Mini_Cooper WayPoint_1", "trigger Mini_Cooper WayPoint_2");
		Assert.NotNull(Play.Obj("Set_01"));
		Assert.NotNull(Play.Obj("Set_02"));
		Play.Run("trigger Mini_Cooper WayPoint_1", "trigger Mini_Cooper WayPoint_3");
		Assert.Null(Play.Obj("Set_01"));
		Assert.Null(Play.Obj("GameOver"));
		Play.Run("trigger Mini_Cooper WayPoint_4");
		Assert.Null(Play.Obj("Set_02"));
		Assert.True(Play.Obj("GameOver/CompletedMenu").active);
		Assert.Equal("You have earned  'First Drive'", Play.Text("CompletedMenu/CompleteText"));
		Assert.Contains(Play.Text("CompletedMenu/Compliment"), new[] { "Great drive!", "Well done!", "Superb!" });
		Assert.Equal(Play.Get<UISprite>("HUD/Badge").spriteName, Play.Get<UISprite>("WonBadge").spriteName);
		Assert.Equal(1, PlayerPrefs.GetInt("AcheivementsCompleted"));
	}

	/// <summary>
	/// Mission 3's only goal is full passenger power, so one minor hit is enough to fail it. Only
	/// the first condition row shows, crossed, and the saved progress stays at 2.
	/// </summary>
	[Fact]
	public void AMissedGoalShowsTheIncompleteMenuAndSavesNoProgress()
	{
		Play.Start(("AcheivementsCompleted", 2));
		Play.Race(2, 3);
		Crash("Traffic", 3, 0);
		for (int i = 1; i <= 4; i++) Play.Run("trigger Mini_Cooper WayPoint_" + i);
		Assert.True(Play.Obj("GameOver/InCompleteMenu").active);
		Assert.Null(Play.Obj("CompletedMenu"));
		Assert.Null(Play.Obj("EmptyMsg"));
		Assert.Equal("cross-box", Play.Get<UISprite>("Condition_1/Sprite").spriteName);
		Assert.Equal("Full passengers power", Play.Text("Condition_1/Label"));
		Assert.Null(Play.Obj("Condition_2"));
		Assert.Equal(2, PlayerPrefs.GetInt("AcheivementsCompleted"));
	}

	/// <summary>
	/// The distance label counts up over frames, from 100 m to 250 m, and a sound marks the end.
	/// The total is 250 + 2 gems = 252. Restart must restore time and pickups. Leaving for the main
	/// menu requests an interstitial ad within 50 frames.
	/// </summary>
	[Fact]
	public void GameOverCountsUpThenRestartsOrReturnsToTheMenu()
	{
		Play.Start();
		Play.Race(1, 1);
		Play.Run("trigger Mini_Cooper Gem_1", "trigger Mini_Cooper Gem_2", "velocity Mini_Cooper 50 0 0", "frames 250");
		for (int i = 1; i <= 4; i++) Play.Run("trigger Mini_Cooper WayPoint_" + i);
		Play.Run("frames 1");
		Assert.Equal("100 m", Play.Text("GameOver/Distance"));
		Assert.Contains("Sound: count-up stops", Play.Run("frames 3"));
		Assert.Equal("250 m", Play.Text("GameOver/Distance"));
		Assert.Equal("2", Play.Text("GameOver/Gems"));
		Assert.Equal("252", Play.Text("GameOver/Total"));
		Play.Run("click Restart");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Play.Hud.gem);
		Assert.NotNull(Play.Obj("Gem_1"));
		for (int i = 1; i <= 4; i++) Play.Run("trigger Mini_Cooper WayPoint_" + i);
		Play.Run("click MainMenu");
		Assert.True(Play.Menu.mainMenu.active);
		Assert.Contains("Ads: interstitial requested", Play.Run("frames 50"));
	}

	/// <summary>
	/// After finishing mission 1, the Missions button loads level 0 and opens the mission selector
	/// straight away. It clears the moveToMissions flag and shows the next mission, 2 of 25.
	/// </summary>
	[Fact]
	public void TheMissionsButtonOpensTheMissionsListInTheMainMenu()
	{
		Play.Start();
		Play.Race(1, 1);
		for (int i = 1; i <= 4; i++) Play.Run("trigger Mini_Cooper WayPoint_" + i);
		Play.Run("click Missions", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Play.Menu.acheivemntSelector.active);
		Assert.False(Constants.moveToMissions);
		Assert.Equal("2 of 25", Play.Text("Anchor-Missions/Level"));
	}
}
