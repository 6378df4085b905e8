/*
 * xUnit tests of the main menu: each starts the game with Play.Start, some with saved preference
 * pairs, then drives it through Play.Run with clicks, keys, swipes and frame counts and checks
 * panels, labels, Constants and PlayerPrefs. Play.Run returns text that the tests search for
 * toasts, disabled buttons and service requests. The gem totals in the assertions imply that the
 * van costs 150 and the Decayed Hill track 250.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartUpRestoresVolumesProgressUnlocksAndSettings()
	{
		Play.Start(("SOUND", 0.8f), ("AcheivementsCompleted", 3), ("VANUNLOCKED", 1), ("IsDecayedHillLocked", 1),
			("INPUT", "Touch"), (Constants.PREF_DIST_UNIT, "MILES"));
		MainMenu menu = Play.Menu;
		Assert.Equal(0.8f, Constants.soundVolume);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("MUSIC"));
		// Three completed missions make the fourth the current one.
		Assert.Equal(4, Constants.currentAcheivementNumber);
		Assert.Equal(-390, menu.LevelSelectorScrollView.GetComponent<UIPanel>().clipOffset.y);
		// The first car counts as unlocked with no key saved; VANUNLOCKED = 1 opens the second,
		// and the other three stay locked.
		Assert.Equal(new[] { true, true, false, false, false }, menu.carsUnlocked);
		// A saved 1 under IsDecayedHillLocked is expected to show the unlocked Decayed Hill object
		// while White Hill stays locked.
		Assert.True(menu.DecayedHillUnlocked.activeSelf);
		Assert.True(menu.WhiteHillLocked.activeSelf);
		Assert.True(menu.touchBtn.activeSelf);
		Assert.True(menu.MilesBtn.activeSelf);
		Assert.False(menu.KmBtn.activeSelf);
	}

	[Fact]
	public void AllMissionsDoneWrapsTheCurrentMissionBackToOne()
	{
		Play.Start(("AcheivementsCompleted", 25));
		// With all 25 missions done the current mission wraps to 1 while the completed count stays
		// 25.
		Assert.Equal(1, Constants.currentAcheivementNumber);
		Assert.Equal(25, Constants.acheivementsCompleted);
	}

	[Fact]
	public void SettingsTogglesAreSaved()
	{
		Play.Start();
		Play.Run("click Settings", "click KmBtnPressed", "click tiltBtnPressed");
		// Each settings click saves the other choice: KmBtnPressed stores MILES and tiltBtnPressed
		// stores Touch, and the next two clicks swap them back.
		Assert.Equal("MILES", PlayerPrefs.GetString(Constants.PREF_DIST_UNIT));
		Assert.Equal("Touch", PlayerPrefs.GetString("INPUT"));
		Play.Run("click MilesBtnPressed", "click touchBtnPressed");
		Assert.Equal("KM", PlayerPrefs.GetString(Constants.PREF_DIST_UNIT));
		Assert.Equal("Tilt", PlayerPrefs.GetString("INPUT"));
		Assert.True(Play.Menu.KmBtn.active);
		Assert.True(Play.Menu.tiltBtn.active);
	}

	[Fact]
	public void ResetSettingsPutsBothSlidersBackAtHalfAndSavesThem()
	{
		Play.Start();
		Play.Run("click Settings");
		Play.Get<UISlider>("Slider-Music").value = 0.9f;
		Play.Get<UISlider>("Slider-Sound").value = 0.2f;
		Assert.Equal(0.9f, PlayerPrefs.GetFloat("MUSIC"));
		Assert.Equal(0.2f, Constants.soundVolume);
		Play.Run("click ResetSettings");
		// ResetSettings returns both sliders to 0.5 and saves them, and afterwards the saved input
		// is Touch and the unit KM.
		Assert.Equal(0.5f, Play.Get<UISlider>("Slider-Music").value);
		Assert.Equal(0.5f, Play.Get<UISlider>("Slider-Sound").value);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("MUSIC"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("SOUND"));
		Assert.Equal(0.5f, Constants.soundVolume);
		Assert.Equal("Touch", PlayerPrefs.GetString("INPUT"));
		Assert.Equal("KM", PlayerPrefs.GetString(Constants.PREF_DIST_UNIT));
	}

	[Fact]
	public void ButtonsAndTheBackKeyMoveBetweenPanels()
	{
		Play.Start();
		MainMenu menu = Play.Menu;
		Play.Run("click Play");
		Assert.True(menu.gameSelector.active);
		Play.Run("key Escape");
		Assert.True(menu.mainMenu.active);
		Assert.False(menu.gameSelector.active);
		Play.Run("click Settings", "click Back", "click HelpMenu");
		Assert.True(menu.helpMenu.active);
		Assert.False(menu.settingMenu.active);
		Play.Run("click Back", "click StoreOnClick");
		Assert.True(menu.storeMenu.active);
		Play.Run("click BackFromStore");
		Assert.True(menu.mainMenu.active);
		Assert.False(menu.storeMenu.active);
		// Escape on the main menu opens the exit menu; dontExit closes it, and a second Escape
		// followed by Exit quits.
		Play.Run("key Escape");
		Assert.True(menu.exitMenu.active);
		Assert.False(menu.mainMenu.active);
		Play.Run("click dontExit", "key Escape", "click Exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CarPickerSwipesWrapButtonsStopAndTheCarouselEases()
	{
		Play.Start(("GEMS", 42));
		MainMenu menu = Play.Menu;
		// previousCarBtn at car 0 does not wrap, but a swipe right goes from car 0 to the last
		// car, 4, which is locked and priced 600, with next disabled.
		Play.Run("click Play", "click previousCarBtn");
		Assert.Equal(0, menu.selectedCar);
		Play.Run("swipe 100 0");
		Assert.Equal(4, menu.selectedCar);
		Assert.True(menu.lockImage.active);
		Assert.Equal("600", menu.priceLabel.text);
		Assert.False(menu.nextButton.isEnabled);
		// The vertical swipe and the short 30-unit swipe are expected to leave car 0, where the
		// -100 swipe put it; 60 frames let the carousel settle.
		Play.Run("swipe -100 0", "swipe 0 -100", "swipe -30 0", "frames 60");
		Assert.Equal(0, menu.selectedCar);
		Assert.False(menu.lockImage.active);
		Assert.True(menu.nextButton.isEnabled);
		// After settling, the chosen car is scaled near 0.9, its neighbour near 0.5, and the car
		// two steps away is inactive.
		Assert.InRange(menu.cars[0].transform.localScale.x, 0.89f, 0.91f);
		Assert.InRange(menu.cars[1].transform.localScale.y, 0.49f, 0.51f);
		Assert.Equal(21, menu.cars[0].GetComponentInChildren<UISprite>().depth);
		Assert.False(menu.cars[2].active);
		Assert.Equal("42", menu.gemCountLabel.text);
	}

	[Fact]
	public void NextButtonOntoALockedCarShowsLockAndPriceAndDisablesNext()
	{
		// FORDUNLOCKED opens only the third car, so car 1 shows its lock and price 150 while car 2
		// does not.
		Play.Start(("FORDUNLOCKED", 1));
		MainMenu menu = Play.Menu;
		Play.Run("click Play", "click nextCarBtn");
		Assert.Equal(1, menu.selectedCar);
		Assert.True(menu.lockImage.active);
		Assert.Equal("150", menu.priceLabel.text);
		Assert.Contains("Button is disabled: carSelectorNext", Play.Run("click carSelectorNext"));
		Play.Run("click nextCarBtn");
		Assert.False(menu.lockImage.active);
		Assert.True(menu.nextButton.isEnabled);
		Play.Run("click previousCarBtn");
		Assert.True(menu.lockImage.active);
		Assert.False(menu.nextButton.isEnabled);
	}

	[Fact]
	public void UnlockingACarSpendsGemsOrOpensTheStore()
	{
		Play.Start(("GEMS", 200));
		MainMenu menu = Play.Menu;
		// 200 gems less the van's 150 leaves 50, and VANUNLOCKED is saved as 1.
		string said = Play.Run("click Play", "click nextCarBtn", "click carUnlock");
		Assert.Contains("Toast: Van Rider Unlocked", said);
		Assert.Equal(50, PlayerPrefs.GetInt("GEMS"));
		Assert.Equal(1, PlayerPrefs.GetInt("VANUNLOCKED"));
		Assert.False(menu.lockImage.active);
		Assert.True(menu.nextButton.isEnabled);
		// With 50 gems the third car can't be bought, so the store opens and nothing is spent or
		// saved.
		Play.Run("click ToastSideClick", "click nextCarBtn", "click carUnlock");
		Assert.False(menu.ToastPopUp.active);
		Assert.True(menu.storeMenu.active);
		Assert.Equal(50, PlayerPrefs.GetInt("GEMS"));
		Assert.Equal(0, PlayerPrefs.GetInt("FORDUNLOCKED"));
	}

	[Fact]
	public void TracksAreChosenOrBoughtWithGems()
	{
		Play.Start(("GEMS", 450));
		MainMenu menu = Play.Menu;
		// After buying the van, 300 of 450 gems are left, and the locked Decayed Hill has no
		// visible select button.
		Play.Run("click Play", "click nextCarBtn", "click carUnlock", "click carSelectorNext");
		Assert.Equal("300", menu.GemsCountTrackLabel.text);
		Assert.Contains("No visible button: DecayedHillSelected", Play.Run("click DecayedHillSelected"));
		Assert.Contains("Toast: The Decayed Mountains unlocked", Play.Run("click PurchaseDecayedHill"));
		Assert.Equal(50, PlayerPrefs.GetInt("GEMS"));
		Assert.Equal(1, PlayerPrefs.GetInt(menu.KEY_DECAYED_Hill));
		Assert.True(menu.DecayedHillUnlocked.active);
		Assert.Equal("50", menu.GemsCountTrackLabel.text);
		// With 50 gems left White Hill is not bought and the store opens; leaving it returns to
		// the track selector, not the main menu.
		Play.Run("click PurchaseWhiteHills");
		Assert.True(menu.storeMenu.active);
		Assert.Equal(0, PlayerPrefs.GetInt(menu.KEY_WHITE_HILL));
		Play.Run("click BackFromStore");
		Assert.False(menu.storeMenu.active || menu.mainMenu.active);
		Assert.True(menu.TrackSelectorUI.active);
		Play.Run("click DecayedHillSelected");
		Assert.Equal("DECAYED", Constants.CurrentTrackName);
		Assert.True(menu.acheivemntSelector.active);
		Play.Run("click BackFromMission");
		Assert.True(menu.TrackSelectorUI.active);
		Play.Run("click BackFromTrackSelector");
		Assert.True(menu.gameSelector.active);
		Assert.False(menu.TrackSelectorUI.active);
	}

	[Fact]
	public void MissionsPastTheNextUnfinishedOneAreLockedAndAClickSelects()
	{
		Play.Start(("AcheivementsCompleted", 2));
		// With two missions done, missions 1 to 3 take clicks, mission 4 is disabled, and the
		// label reads 3 of 25.
		Play.Run("click Play", "click carSelectorNext", "click SilverHillSelected");
		for (int i = 1; i <= 3; i++)
			Assert.True(Play.Obj("Acheivement_" + i).GetComponent<Collider>().enabled);
		AcheivemntBtnAction fourth = Play.Get<AcheivemntBtnAction>("Acheivement_4");
		Assert.False(fourth.collider.enabled);
		Assert.True(fourth.disableWidget.active);
		Assert.Contains("Button is disabled", Play.Run("click Acheivement_4"));
		Assert.Equal("3 of 25", Play.Text("Anchor-Missions/Level"));
		Play.Run("click Acheivement_1");
		Assert.True(Play.Get<AcheivemntBtnAction>("Acheivement_1").selectedWidget.active);
		// A message sent straight to BtnOnClick sets the current mission at once, but its selected
		// widget shows only after one frame, when mission 1's widget is off.
		Play.Run("send Acheivement_3 BtnOnClick");
		Assert.Equal(3, Constants.currentAcheivementNumber);
		AcheivemntBtnAction third = Play.Get<AcheivemntBtnAction>("Acheivement_3");
		Assert.False(third.selectedWidget.active);
		Play.Run("frames 1");
		Assert.True(third.selectedWidget.active);
		Assert.False(Play.Get<AcheivemntBtnAction>("Acheivement_1").selectedWidget.active);
	}

	[Fact]
	public void EasyOrHardIsSavedAndTheChosenTrackAndCarLoad()
	{
		Play.Start(("VANUNLOCKED", 1), ("IsDecayedHillLocked", 1));
		MainMenu menu = Play.Menu;
		// The swipe picks the van, unlocked by VANUNLOCKED, and the Decayed Hill, unlocked by its
		// saved 1; Hard is saved before loading starts.
		Play.Run("click Play", "swipe -100 0", "click carSelectorNext", "click DecayedHillSelected", "click SelectComplexityLevel", "click HardLevelBtn");
		Assert.Equal("Hard", PlayerPrefs.GetString(Constants.PREF_COMPLEXITY_LEVEL));
		Assert.True(menu.loadingContent.active);
		// After 20 of 60 frames the bar is expected between 0.3 and 0.5; after all 60, level 2 is
		// loaded with LevelLogicV2 and an active Van.
		Play.Run("frames 20");
		Assert.InRange(menu.loadingBar.value, 0.3f, 0.5f);
		Play.Run("frames 40");
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(Play.Get<LevelLogicV2>("LevelLogic"));
		Assert.True(Play.Obj("Van").active);
		// Play.Start is called again to try the rescue and endless buttons, which lead to level 1
		// and to a scene with LevelLogic.
		Play.Start();
		Play.Run("click RescueOnClick", "frames 60");
		Assert.Equal(1, Application.loadedLevel);
		Play.Start();
		Play.Run("click EndlessOnClick", "frames 60");
		Assert.NotNull(Play.Get<LevelLogic>("LevelLogic"));
	}

	[Fact]
	public void StorePopupsOpenAndCloseAndServicesGrantNothing()
	{
		Play.Start(("GEMS", 7));
		MainMenu menu = Play.Menu;
		// Gems stay at 7 through all these popups: the starter pack purchase is reported unpaid,
		// and the social and rating buttons only log requests.
		string said = Play.Run("click GTAdClosed", "click StoreOnClick", "click StarterInAppOnClick", "click StarterBuyOnClick");
		Assert.Contains("Billing: purchase of starter_pack not paid", said);
		Assert.True(menu.StarterInAppPopup.active);
		Assert.False(menu.GTAdGameObj.active);
		said = Play.Run("click InAppBackBtnClick", "click TwitterInAppPopupOnClick", "click twitterForGems", "key Escape",
			"click FBFreeGemPopupOnClick", "click fbForGems", "click InAppBackBtnClick", "click BackFromStore",
			"click HighScore", "click facebookOnClick", "click twitterOnClick", "click Settings");
		Assert.False(menu.StarterInAppPopup.active);
		Assert.False(menu.TwitterInAppPopup.active);
		Assert.False(menu.FBInAppPopup.active);
		Assert.Contains("Twitter: follow requested", said);
		Assert.Contains("Facebook: login requested", said);
		Assert.Contains("Rate us: popup requested", said);
		Assert.Contains("Open URL: https://www.facebook.com/", said);
		Assert.Contains("Open URL: https://www.twitter.com/", said);
		Assert.Contains("Ads: interstitial requested", said);
		Assert.Equal(7, PlayerPrefs.GetInt("GEMS"));
	}
}
