/*
 * Runs the front-end menu scene. Awake and Start load saved settings, gems, mission progress and
 * unlock flags from PlayerPrefs. After that, UI button callbacks and the Escape key move between
 * panels by switching GameObjects on and off. The play path goes from the main menu to the car
 * carousel, the track picker, the mission list and the difficulty popup, and ends in StartGame,
 * which names the vehicle and loads a track scene asynchronously while Update fills the loading
 * bar. While the car panel is up, Update reads swipes and eases each car's scale, depth and anchor
 * offset toward a layout chosen by selectedCar. Gems are kept in PlayerPrefs under "GEMS" and
 * spent by the car and track unlock methods; purchases, ads, toasts and social actions go to other
 * objects through SendMessage.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour
{
    public GameObject mainMenu;
    public GameObject settingMenu;
    public GameObject exitMenu;
    /// <summary>
    /// Loading panel, shown by ShowLoading and by the coroutines that load scene 1 directly.
    /// </summary>
    public GameObject loadingContent;
    public  GameObject helpMenu;
    public  GameObject storeMenu;
    public GameObject modeChooser;

    /// <summary>
    /// Play, Settings, HelpMenu, HighScore, StoreOnClick and the two direct scene-load coroutines
    /// act only while this is false; Start, Exit and dontExit set it back to false.
    /// </summary>
    public  bool isBackPress = false;
    public GameObject TwitterManager;
    public GameObject FBManager;

    // tilt--Touch--btn 
    public GameObject tiltBtn;
    public GameObject touchBtn;

    /// <summary>
    /// These manager objects are reached only through SendMessage with method names given as
    /// strings, so a script on each object must define those names; by default SendMessage logs an
    /// error when no receiver has the method.
    /// </summary>
    public GameObject InAppManager;
    public GameObject PlayServiceMang;

    public GameObject acheivemntSelector;
    public GameObject carSelector;

  // vehile swipe   

    public  GameObject[] cars;
    /// <summary>
    /// Matches cars and prices index for index. Start overwrites indices 1 to 4 from PlayerPrefs,
    /// and index 0 keeps its Inspector value. It must be at least as long as cars, because the
    /// swipe handlers index it with selectedCar.
    /// </summary>
    public  bool[]    carsUnlocked;
    public  GameObject lockImage;
    public  UILabel    priceLabel;
    /// <summary>
    /// Gem price of each car, indexed like cars: carUnlock compares the balance against it and
    /// subtracts it, and the swipe handlers show it on priceLabel while the car is locked.
    /// </summary>
    public  int[]      prices;
    public	UIButton 	nextCarSelectionBtn;

 //seeting next   
    public GameObject nextCarButton;
    public GameObject previousCarButton;


    public GameObject gameSelector;
    public GameObject LevelSelectPopup;
    public UILabel gemCountLabel;
    /// <summary>
    /// Index of the focused car, kept within 0..cars.Length-1 by the swipe handlers. OnEnable
    /// derives it from Constants.currentVehicleName, and carSelectorNext and StartGame turn it back
    /// into a name, so the three mappings have to stay in step.
    /// </summary>
    public int selectedCar = 0;

    public UILabel      currentLevelLabel;
    public GameObject   RateUsAndroid;
    public GameObject   AdMobMang;
    public UIButton nextButton;

    // Loading stuff
    public AsyncOperation async;
    /// <summary>
    /// While async is non-null, Update copies async.progress into this slider every frame; async is
    /// set by StartGame, RescueOnClick and EndlessOnClick.
    /// </summary>
    public UISlider loadingBar;


        // Store
    public bool storeFromGarage = false;

        //Km-Miles 
    public GameObject KmBtn;
    public GameObject MilesBtn;

    // InApp 
    public GameObject removeAdPopup;
    public GameObject StarterInAppPopup;
    public GameObject SuperInAppPopup;
    public GameObject MegaInAppPopup;
    public GameObject SuperMegaInAppPopup;
    public GameObject JumboInAppPopup;

    public GameObject TwitterInAppPopup;
    public GameObject FBInAppPopup;
    public GameObject LevelSelectorScrollView;

	//Track Selector
	public GameObject TrackSelectorUI;
	public GameObject DecayedHillLocked;
	public GameObject DecayedHillUnlocked;

	public GameObject WhiteHillLocked;
	public GameObject WhiteHillUnlocked;
    public UILabel GemsCountTrackLabel;
	/// <summary>
	/// PlayerPrefs keys for the track unlocks. Only a stored value of exactly 1 counts as unlocked:
	/// Start writes 0 when a key is missing, and the purchase methods write 1.
	/// </summary>
	public string KEY_DECAYED_Hill = "IsDecayedHillLocked";
	public string KEY_WHITE_HILL = "IsWhiteHillLocked";

	
    public GameObject ToastPopUp;

    //SwipeScript
    private float fingerStartTime = 0.0f;
    /// <summary>
    /// Start time and screen position of the latest Began touch, read when a touch ends to measure
    /// how long the gesture took and how far it travelled.
    /// </summary>
    private Vector2 fingerStartPos = Vector2.zero;
    
    /// <summary>
    /// Set on Began and cleared on Canceled, so a canceled touch is never scored as a swipe when
    /// its Ended phase is checked.
    /// </summary>
    private bool isSwipe = false;
    /// <summary>
    /// A swipe must travel more than 50 pixels in under 0.5 seconds of Time.time. For example, 70
    /// px in 0.3 s counts, while 40 px, or 70 px in 0.6 s, does not.
    /// </summary>
    private float minSwipeDist = 50.0f;
    private float maxSwipeTime = 0.5f;

    public GameObject GTAdGameObj;

    /// <summary>
    /// Runs before OnEnable and Start. It resets the time scale, then loads sound and music volume
    /// into Constants; on first run it writes the 0.5 default to PlayerPrefs so that later reads
    /// find the key.
    /// </summary>
    public virtual void  Awake ()
    {
        // Time.deltaTime is scaled by timeScale, so a scale of 0 would freeze every Lerp in the
        // car carousel.
        Time.timeScale = 1;
        if (PlayerPrefs.HasKey("SOUND"))
            Constants.soundVolume = PlayerPrefs.GetFloat("SOUND");
        else
        {
            PlayerPrefs.SetFloat("SOUND", 0.5f);
            Constants.soundVolume = 0.5f;
        }
        
        if (PlayerPrefs.HasKey("MUSIC"))
            Constants.musicVolume = PlayerPrefs.GetFloat("MUSIC");
        else
        {
            PlayerPrefs.SetFloat("MUSIC", 0.5f);
            Constants.musicVolume = 0.5f;
        }
    }

    /// <summary>
    /// Restores mission progress and unlock flags, scrolls the mission list and sets the locked or
    /// unlocked art in the track picker. Every flag follows the same pattern: read the key if it
    /// exists, otherwise write 0 so the key exists from then on.
    /// </summary>
    public virtual void Start()
    {
        isBackPress = false;
        Screen.fullScreen = true;

        if (PlayerPrefs.HasKey("AcheivementsCompleted"))
            Constants.acheivementsCompleted = PlayerPrefs.GetInt("AcheivementsCompleted");
        else
        {
            Constants.acheivementsCompleted = 0;
            PlayerPrefs.SetInt("AcheivementsCompleted", 0);
        }

        // The next mission to play is one past the number completed; 3 completed gives mission 4.
        Constants.currentAcheivementNumber = Constants.acheivementsCompleted + 1;

        // Once all 25 are done, the count is pinned at 25 and play starts again from mission 1; a
        // stored 27, for example, becomes 25 with current mission 1.
        if (Constants.acheivementsCompleted >= 25)
        {
            Constants.acheivementsCompleted = 25;
            Constants.currentAcheivementNumber = 1;

        }
		
        // Has to come after the lines above, because the scroll offset is computed from
        // currentAcheivementNumber.
        SetScrollPosition();


        // Makes sure the gems key exists, since some later reads call GetInt without a default.
        if (!PlayerPrefs.HasKey("GEMS"))
            PlayerPrefs.SetInt("GEMS", 0);

        // One scratch variable is shared by every flag below; each block assigns it before testing
        // it, so no value carries over from one block to the next.
        int carLockCheck = 0;

        if (PlayerPrefs.HasKey("FORDUNLOCKED"))
            carLockCheck = PlayerPrefs.GetInt("FORDUNLOCKED");
        else
        {
            carLockCheck = 0;
            PlayerPrefs.SetInt("FORDUNLOCKED", 0);
        }

        // For cars, any non-zero stored value means unlocked. The key-to-index mapping used here
        // (indices 2, 1, 3, 4) must match the keys that carUnlock writes.
        if (carLockCheck == 0) carsUnlocked[2] = false;
        else carsUnlocked[2] = true;


        if (PlayerPrefs.HasKey("VANUNLOCKED"))
            carLockCheck = PlayerPrefs.GetInt("VANUNLOCKED");
        else
        {
            carLockCheck = 0;
            PlayerPrefs.SetInt("VANUNLOCKED", 0);
        }

        if (carLockCheck == 0) carsUnlocked[1] = false;
        else carsUnlocked[1] = true;


        if (PlayerPrefs.HasKey("LAMBORHINI"))
            carLockCheck = PlayerPrefs.GetInt("LAMBORHINI");
        else
        {
            carLockCheck = 0;
            PlayerPrefs.SetInt("LAMBORHINI", 0);
        }

        if (carLockCheck == 0) carsUnlocked[3] = false;
        else carsUnlocked[3] = true;

        if (PlayerPrefs.HasKey("ASTOMARTIN"))
            carLockCheck = PlayerPrefs.GetInt("ASTOMARTIN");
        else
        {
            carLockCheck = 0;
            PlayerPrefs.SetInt("ASTOMARTIN", 0);
        }

        if (carLockCheck == 0) carsUnlocked[4] = false;
        else carsUnlocked[4] = true;

		// Track Unlock
		if(PlayerPrefs.HasKey(KEY_DECAYED_Hill))
            carLockCheck = PlayerPrefs.GetInt(KEY_DECAYED_Hill);
        else
        {
            carLockCheck = 0;
            PlayerPrefs.SetInt(KEY_DECAYED_Hill, 0);
        }
        // Unlike cars, tracks count as unlocked only when the stored value is exactly 1, and the
        // two sprites are swapped so that just one of them shows.
        if(carLockCheck == 1)
        {
			DecayedHillLocked.SetActive(false);
			DecayedHillUnlocked.SetActive(true);
		}
		else
		{
			DecayedHillLocked.SetActive(true);
			DecayedHillUnlocked.SetActive(false);
		}
		
		// White Hills
		if(PlayerPrefs.HasKey(KEY_WHITE_HILL))
            carLockCheck = PlayerPrefs.GetInt(KEY_WHITE_HILL);
        else
        {
            carLockCheck = 0;
            PlayerPrefs.SetInt(KEY_WHITE_HILL, 0);
        }
        if(carLockCheck == 1)
        {
			WhiteHillLocked.SetActive(false);
			WhiteHillUnlocked.SetActive(true);
		}
		else
		{
			WhiteHillLocked.SetActive(true);
			WhiteHillUnlocked.SetActive(false);
		}

		// When Constants.moveToMissions is set, the menu opens straight on the mission list; the
		// flag is then cleared so the next menu load starts normally.
		if(Constants.moveToMissions)
		{
			acheivemntSelector.SetActive(true);
			Constants.moveToMissions = false;
		}

        // Concatenating string.Empty turns the gem count into text.
        GemsCountTrackLabel.text = PlayerPrefs.GetInt("GEMS", 0) + string.Empty;
    }

    /// <summary>
    /// Scrolls the mission list to bring the current mission into view. The panel transform moves
    /// up by the same amount the clip offset moves down, which keeps the clipped window over the
    /// scrolled content. Each row takes 130 units, so mission 5 gives a clip offset of -520 and a
    /// local y of 520. From mission 23 on, a fixed 3075 is used instead of the formula.
    /// </summary>
    public virtual void SetScrollPosition()
    {
        if (Constants.currentAcheivementNumber > 22)
        {
            LevelSelectorScrollView.GetComponent<UIPanel>().clipOffset = new Vector2 (0, -3075);
            LevelSelectorScrollView.transform.localPosition = new Vector3(LevelSelectorScrollView.transform.localPosition.x, 3075, LevelSelectorScrollView.transform.localPosition.z);
        }
        else
        {
            LevelSelectorScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -(Constants.currentAcheivementNumber - 1) * 130);
            LevelSelectorScrollView.transform.localPosition = new Vector3(LevelSelectorScrollView.transform.localPosition.x, (Constants.currentAcheivementNumber - 1) * 130, LevelSelectorScrollView.transform.localPosition.z);
        }
    }

    //Setting
    public virtual void OnEnable()
    {
        // Runs each time this component is enabled, and before Start on the first load. It syncs
        // the input and distance-unit toggles with PlayerPrefs, puts the carousel back on the last
        // chosen vehicle, and schedules the post-gameplay ad check. The touch button shows for
        // "Touch"; the tilt button shows for any other value or when there is no key, and no
        // default is written.
        if (PlayerPrefs.HasKey("INPUT"))
        {
            if (PlayerPrefs.GetString("INPUT") == "Touch")
            {
                tiltBtn.SetActive(false);
                touchBtn.SetActive(true);
            }
            else
            {
                tiltBtn.SetActive(true);
                touchBtn.SetActive(false);
            }
        }
        else
        {
            tiltBtn.SetActive(true);
            touchBtn.SetActive(false);
        }

        // Same pattern for distance units, except that a missing key is written as "KM".
        if (PlayerPrefs.HasKey(Constants.PREF_DIST_UNIT))
        {
            if (PlayerPrefs.GetString(Constants.PREF_DIST_UNIT) == "KM")
            {
                KmBtn.SetActive(true);
                MilesBtn.SetActive(false);
            }
            else
            {
                KmBtn.SetActive(false);
                MilesBtn.SetActive(true);
            }
        }
        else
        {
            KmBtn.SetActive(true);
            MilesBtn.SetActive(false);
            PlayerPrefs.SetString(Constants.PREF_DIST_UNIT, "KM");
        }

        // A vehicle name not in this list leaves selectedCar unchanged.
        if (Constants.currentVehicleName == "Lord_Bruno") selectedCar = 2;
        else
            if (Constants.currentVehicleName == "Aston_Martin_DB5") selectedCar = 4;
            else
                if (Constants.currentVehicleName == "Lamborghini_350GT") selectedCar = 3;
                else
                    if (Constants.currentVehicleName == "Van") selectedCar = 1;
                    else
                        if (Constants.currentVehicleName == "Mini_Cooper") selectedCar = 0;

        // Invoke finds the method by its name string after one second, so the string has to match
        // the method name exactly.
        Invoke("LoadAdAferGamePlay", 1.0f);
    }
    
    /// <summary>
    /// Requests an interstitial only when the scene was reached from gameplay, then clears the flag
    /// so that each return makes at most one request.
    /// </summary>
    public virtual void LoadAdAferGamePlay()
    {
        if ( Constants.IsCommingFromGamePlay )
        {
            AdMobMang.SendMessage("RequestInterstitial");
            Constants.IsCommingFromGamePlay = false;
        }
    } 

    /// <summary>
    /// The button on show names the unit in use, so pressing the KM button switches to miles and
    /// shows the Miles button; MilesBtnPressed does the reverse.
    /// </summary>
    public  virtual void KmBtnPressed()
    {
        KmBtn.SetActive(false);
        MilesBtn.SetActive(true);
        PlayerPrefs.SetString(Constants.PREF_DIST_UNIT, "MILES");
    }
    
    public  virtual void MilesBtnPressed()
    {
        KmBtn.SetActive(true);
        MilesBtn.SetActive(false);
        PlayerPrefs.SetString(Constants.PREF_DIST_UNIT, "KM");
    }


    /// <summary>
    /// Same toggle scheme as the unit buttons: pressing the tilt button stores "Touch" and shows
    /// the touch button.
    /// </summary>
    public virtual void tiltBtnPressed()
    {
        tiltBtn.SetActive(false);
        touchBtn.SetActive(true);
        PlayerPrefs.SetString("INPUT", "Touch");
    }

    public virtual void touchBtnPressed()
    {
        touchBtn.SetActive(false);
        tiltBtn.SetActive(true);
        PlayerPrefs.SetString("INPUT", "Tilt");
    }

    /// <summary>
    /// Sets both volumes to 0.5, tells both sliders to reset through SendMessage, and then reuses
    /// the toggle handlers, which leaves input stored as "Touch" and units as "KM". The slider
    /// paths must match the scene hierarchy exactly; otherwise GameObject.Find returns null and the
    /// SendMessage call throws.
    /// </summary>
    public  virtual void ResetSettings()
    {
        Constants.musicVolume = 0.5f;
        Constants.soundVolume = 0.5f;

        GameObject.Find("UI Root/Camera/Anchor-Setting/Panel/Slider-Music").SendMessage("ResetValues");
        GameObject.Find("UI Root/Camera/Anchor-Setting/Panel/Slider-Sound").SendMessage("ResetValues");
        tiltBtnPressed();
        MilesBtnPressed();
    }
    
    //ScriptMenu
    public  virtual void Update()
    {
        // Each frame this advances the loading bar, treats Escape as a back button, and, while the
        // car panel is shown, reads swipes and animates the carousel toward selectedCar.
        if (async != null) loadingBar.value = async.progress;
        // Each Escape press closes one layer, tested from the deepest panel outward: difficulty
        // popup, mission list, track picker, car panel, main menu (which opens the exit prompt),
        // then the purchase popups, then a catch-all.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (LevelSelectPopup.active)
                LevelSelectPopup.SetActive(false);
            // Hide acevement panel pressing back btn
            else if (acheivemntSelector.active)
            {
                acheivemntSelector.SetActive(false);
                gameSelector.SetActive(true);
            }
			
			else if (TrackSelectorUI.active)
			{
				BackFromTrackSelector();
			}
            // Show Mode Selector panel pressing back btn
            else
            if (gameSelector.active)
            {
                gameSelector.SetActive(false);
                mainMenu.SetActive(true);
            }
            // Show Exit Popup pressing back btn
            else if (mainMenu.active)
            {
                mainMenu.SetActive(false);
                exitMenu.SetActive(true);
            }
            else if (removeAdPopup.active || StarterInAppPopup.active || SuperInAppPopup.active || MegaInAppPopup.active || SuperMegaInAppPopup.active || JumboInAppPopup.active || TwitterInAppPopup.active || FBInAppPopup.active)
            {
                InAppBackBtnClick();
            }
            else
            {
                // Catch-all for settings, help, store or the exit prompt: all of them are hidden
                // and the main menu is shown, so Escape on the exit prompt cancels it.
                settingMenu.SetActive(false);
                helpMenu.SetActive(false);
                storeMenu.SetActive(false);
                mainMenu.SetActive(true);
                exitMenu.SetActive(false);
            }
        }

        // Carousel layout. For each value of selectedCar, the focused car eases toward scale 0.9
        // and depth 21, its two neighbours (wrapping between index 0 and the last index) toward
        // scale 0.5 and depth 20, and the other cars are switched off. Lerp with t = 6 × deltaTime
        // closes a fixed share of the gap every frame: at 60 fps t is about 0.1, so a scale of 0.5
        // heading for 0.9 becomes 0.54 and then about 0.576.
        if (gameSelector.active)
        {
            CheckSwipe();
            if (selectedCar == 0)
            {
                // de-activate other cars && change depth 
                if (cars[3].active) cars[3].GetComponentInChildren<UISprite>().depth = 19;
                // A car leaving view gets depth 19, and its offset snapped to 0, before it is
                // switched off.
                if (cars[3].active) cars[3].GetComponentInParent<UIAnchor>().relativeOffset.x = 0.0f;
                cars[3].SetActive(false);

                cars[2].SetActive(false);

                // show other cars && track depth
                if (cars[0].active) cars[0].GetComponentInChildren<UISprite>().depth = 21;
                if (cars[1].active) cars[1].GetComponentInChildren<UISprite>().depth = 20;
                if (cars[2].active) cars[2].GetComponentInChildren<UISprite>().depth = 20;
                if (cars[3].active) cars[3].GetComponentInChildren<UISprite>().depth = 20;
                if (cars[4].active) cars[4].GetComponentInChildren<UISprite>().depth = 20;

                //current car
                cars[0].transform.localScale = new Vector3(Mathf.Lerp(cars[0].transform.localScale.x, 0.9f, 6f * Time.deltaTime), cars[0].transform.localScale.y, cars[0].transform.localScale.z);
                cars[0].transform.localScale = new Vector3(cars[0].transform.localScale.x, Mathf.Lerp(cars[0].transform.localScale.y, 0.9f, 6f * Time.deltaTime), cars[0].transform.localScale.z);
                //second car
                cars[1].transform.localScale = new Vector3(Mathf.Lerp(cars[1].transform.localScale.x, 0.5f, 6f * Time.deltaTime), cars[1].transform.localScale.y, cars[1].transform.localScale.z);
                cars[1].transform.localScale = new Vector3(cars[1].transform.localScale.x, Mathf.Lerp(cars[1].transform.localScale.y, 0.5f, 6f * Time.deltaTime), cars[1].transform.localScale.z);
                //third car
                cars[2].transform.localScale = new Vector3(Mathf.Lerp(cars[2].transform.localScale.x, 0.5f, 6f * Time.deltaTime), cars[2].transform.localScale.y, cars[2].transform.localScale.z);
                cars[2].transform.localScale = new Vector3(cars[2].transform.localScale.x, Mathf.Lerp(cars[2].transform.localScale.y, 0.5f, 6f * Time.deltaTime), cars[2].transform.localScale.z);
                //forth car
                cars[4].transform.localScale = new Vector3(Mathf.Lerp(cars[4].transform.localScale.x, 0.5f, 6f * Time.deltaTime), cars[4].transform.localScale.y, cars[4].transform.localScale.z);
                cars[4].transform.localScale = new Vector3(cars[4].transform.localScale.x, Mathf.Lerp(cars[4].transform.localScale.y, 0.5f, 6f * Time.deltaTime), cars[4].transform.localScale.z);

                // The focused car heads for offset 0, with its neighbours at -0.14 and 0.14 on
                // either side.
                if (cars[0].active) cars[0].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[0].GetComponentInParent<UIAnchor>().relativeOffset.x, 0.0f, 6f * Time.deltaTime);
                if (cars[1].active) cars[1].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[1].GetComponentInParent<UIAnchor>().relativeOffset.x, -0.14f, 6f * Time.deltaTime);
                if (cars[2].active) cars[2].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[2].GetComponentInParent<UIAnchor>().relativeOffset.x, 0.14f, 6f * Time.deltaTime);
                if (cars[4].active) cars[4].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[4].GetComponentInParent<UIAnchor>().relativeOffset.x, 0.14f, 6f * Time.deltaTime);

                // Cars are switched on last; because the depth and offset writes above check
                // active first, a car switched on here starts getting them on the next frame.
                cars[0].SetActive(true);
                cars[1].SetActive(true);
                cars[4].SetActive(true);
            } //Mini-Cooper
            else
            {
                // Index 1 focused: cars 0 and 2 flank it, and cars 3 and 4 are switched off.
                if (selectedCar == 1)
                {
                    if (cars[2].active) cars[2].GetComponentInChildren<UISprite>().depth = 19;

                    cars[3].SetActive(false);
                    cars[4].SetActive(false);

                    if (cars[0].active) cars[0].GetComponentInChildren<UISprite>().depth = 20;
                    if (cars[1].active) cars[1].GetComponentInChildren<UISprite>().depth = 21;
                    if (cars[2].active) cars[2].GetComponentInChildren<UISprite>().depth = 20;
                    if (cars[3].active) cars[3].GetComponentInChildren<UISprite>().depth = 20;
                    if (cars[4].active) cars[4].GetComponentInChildren<UISprite>().depth = 20;

                    //current car
                    cars[1].transform.localScale = new Vector3(Mathf.Lerp(cars[1].transform.localScale.x, 0.9f, 6f * Time.deltaTime), cars[1].transform.localScale.y, cars[1].transform.localScale.z);
                    cars[1].transform.localScale = new Vector3(cars[1].transform.localScale.x, Mathf.Lerp(cars[1].transform.localScale.y, 0.9f, 6f * Time.deltaTime), cars[1].transform.localScale.z);
                    //left car
                    cars[2].transform.localScale = new Vector3(Mathf.Lerp(cars[2].transform.localScale.x, 0.5f, 6f * Time.deltaTime), cars[2].transform.localScale.y, cars[2].transform.localScale.z);
                    cars[2].transform.localScale = new Vector3(cars[2].transform.localScale.x, Mathf.Lerp(cars[2].transform.localScale.y, 0.5f, 6f * Time.deltaTime), cars[2].transform.localScale.z);
                    //rigth car
                    cars[0].transform.localScale = new Vector3(Mathf.Lerp(cars[0].transform.localScale.x, 0.5f, 6f * Time.deltaTime), cars[0].transform.localScale.y, cars[0].transform.localScale.z);
                    cars[0].transform.localScale = new Vector3(cars[0].transform.localScale.x, Mathf.Lerp(cars[0].transform.localScale.y, 0.5f, 6f * Time.deltaTime), cars[0].transform.localScale.z);


                    if (cars[0].active) cars[0].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[0].GetComponentInParent<UIAnchor>().relativeOffset.x, -0.33f, 6f * Time.deltaTime);
                    if (cars[1].active) cars[1].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[1].GetComponentInParent<UIAnchor>().relativeOffset.x, -0.5f, 6f * Time.deltaTime);
                    if (cars[2].active) cars[2].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[2].GetComponentInParent<UIAnchor>().relativeOffset.x, 0.36f, 6f * Time.deltaTime);

                    // invisible for right
                    cars[3].transform.localScale = new Vector3(Mathf.Lerp(cars[2].transform.localScale.x, 0.5f, 6f * Time.deltaTime), cars[3].transform.localScale.y, cars[3].transform.localScale.z);
                    cars[3].transform.localScale = new Vector3(cars[3].transform.localScale.x, Mathf.Lerp(cars[2].transform.localScale.y, 0.5f, 6f * Time.deltaTime), cars[3].transform.localScale.z);
                    // Car 3 keeps being eased toward 0.37 while it is inactive, so it starts near
                    // that offset when selection 2 switches it on.
                    cars[3].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[3].GetComponentInParent<UIAnchor>().relativeOffset.x, 0.37f, 6f * Time.deltaTime);

                    cars[2].SetActive(true);
                    cars[1].SetActive(true);
                    cars[0].SetActive(true);
                }
                else
                {
                    // Index 2 focused: cars 1 and 3 flank it; car 0 is snapped to offset 0 and
                    // switched off together with car 4.
                    if (selectedCar == 2)
                    {
                        if (cars[0].active) cars[0].GetComponentInChildren<UISprite>().depth = 19;
                        if (cars[0].active) cars[0].GetComponentInParent<UIAnchor>().relativeOffset.x = 0.0f;
                        cars[0].SetActive(false);
                        cars[4].SetActive(false);

                        if (cars[0].active) cars[0].GetComponentInChildren<UISprite>().depth = 20;
                        if (cars[1].active) cars[1].GetComponentInChildren<UISprite>().depth = 20;
                        if (cars[2].active) cars[2].GetComponentInChildren<UISprite>().depth = 21;
                        if (cars[3].active) cars[3].GetComponentInChildren<UISprite>().depth = 20;
                        if (cars[4].active) cars[4].GetComponentInChildren<UISprite>().depth = 20;

                        cars[3].transform.localScale = new Vector3(Mathf.Lerp(cars[3].transform.localScale.x, 0.5f, 6f * Time.deltaTime), cars[3].transform.localScale.y, cars[3].transform.localScale.z);
                        cars[3].transform.localScale = new Vector3(cars[3].transform.localScale.x, Mathf.Lerp(cars[3].transform.localScale.y, 0.5f, 6f * Time.deltaTime), cars[3].transform.localScale.z);

                        cars[0].transform.localScale = new Vector3(Mathf.Lerp(cars[0].transform.localScale.x, 0.5f, 6f * Time.deltaTime), cars[0].transform.localScale.y, cars[0].transform.localScale.z);
                        cars[0].transform.localScale = new Vector3(cars[0].transform.localScale.x, Mathf.Lerp(cars[0].transform.localScale.y, 0.5f, 6f * Time.deltaTime), cars[0].transform.localScale.z);

                        cars[1].transform.localScale = new Vector3(Mathf.Lerp(cars[1].transform.localScale.x, 0.5f, 6f * Time.deltaTime), cars[1].transform.localScale.y, cars[1].transform.localScale.z);
                        cars[1].transform.localScale = new Vector3(cars[1].transform.localScale.x, Mathf.Lerp(cars[1].transform.localScale.y, 0.5f, 6f * Time.deltaTime), cars[1].transform.localScale.z);

                        cars[2].transform.localScale = new Vector3(Mathf.Lerp(cars[2].transform.localScale.x, 0.9f, 6f * Time.deltaTime), cars[2].transform.localScale.y, cars[2].transform.localScale.z);
                        cars[2].transform.localScale = new Vector3(cars[2].transform.localScale.x, Mathf.Lerp(cars[2].transform.localScale.y, 0.9f, 6f * Time.deltaTime), cars[2].transform.localScale.z);

                        if (cars[1].active) cars[1].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[1].GetComponentInParent<UIAnchor>().relativeOffset.x, -0.86f, 6f * Time.deltaTime);
                        if (cars[2].active) cars[2].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[2].GetComponentInParent<UIAnchor>().relativeOffset.x, 0f, 6f * Time.deltaTime);
                        if (cars[3].active) cars[3].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[3].GetComponentInParent<UIAnchor>().relativeOffset.x, 0.36f, 6f * Time.deltaTime);

                        cars[1].SetActive(true);
                        cars[2].SetActive(true);
                        cars[3].SetActive(true);

                    }
                    else
                    {
                        // Index 3 focused: cars 2 and 4 flank it; car 1 is snapped to -0.46 before
                        // being switched off, and car 0 is switched off as well.
                        if (selectedCar == 3)
                        {
                            // invisible for left
                            if (cars[1].active) cars[1].GetComponentInChildren<UISprite>().depth = 19;
                            if (cars[1].active) cars[1].GetComponentInParent<UIAnchor>().relativeOffset.x = -0.46f;
                            cars[1].SetActive(false);
                            cars[0].SetActive(false);

                            if (cars[0].active) cars[0].GetComponentInChildren<UISprite>().depth = 20;
                            if (cars[0].active) cars[0].GetComponentInChildren<UISprite>().depth = 20;
                            if (cars[1].active) cars[1].GetComponentInChildren<UISprite>().depth = 20;
                            if (cars[2].active) cars[2].GetComponentInChildren<UISprite>().depth = 20;
                            if (cars[3].active) cars[3].GetComponentInChildren<UISprite>().depth = 21;
                            if (cars[4].active) cars[4].GetComponentInChildren<UISprite>().depth = 20;

                            cars[0].transform.localScale = new Vector3(Mathf.Lerp(cars[0].transform.localScale.x, 0.5f, 6f * Time.deltaTime), cars[0].transform.localScale.y, cars[0].transform.localScale.z);
                            cars[0].transform.localScale = new Vector3(cars[0].transform.localScale.x, Mathf.Lerp(cars[0].transform.localScale.y, 0.5f, 6f * Time.deltaTime), cars[0].transform.localScale.z);

                            cars[1].transform.localScale = new Vector3(Mathf.Lerp(cars[1].transform.localScale.x, 0.5f, 6f * Time.deltaTime), cars[1].transform.localScale.y, cars[1].transform.localScale.z);
                            cars[1].transform.localScale = new Vector3(cars[1].transform.localScale.x, Mathf.Lerp(cars[1].transform.localScale.y, 0.5f, 6f * Time.deltaTime), cars[1].transform.localScale.z);

                            cars[2].transform.localScale = new Vector3(Mathf.Lerp(cars[2].transform.localScale.x, 0.5f, 6f * Time.deltaTime), cars[2].transform.localScale.y, cars[2].transform.localScale.z);
                            cars[2].transform.localScale = new Vector3(cars[2].transform.localScale.x, Mathf.Lerp(cars[2].transform.localScale.y, 0.5f, 6f * Time.deltaTime), cars[2].transform.localScale.z);

                            //current car
                            cars[3].transform.localScale = new Vector3(Mathf.Lerp(cars[3].transform.localScale.x, 0.9f, 6f * Time.deltaTime), cars[3].transform.localScale.y, cars[3].transform.localScale.z);
                            cars[3].transform.localScale = new Vector3(cars[3].transform.localScale.x, Mathf.Lerp(cars[3].transform.localScale.y, 0.9f, 6f * Time.deltaTime), cars[3].transform.localScale.z);

                            cars[4].transform.localScale = new Vector3(Mathf.Lerp(cars[4].transform.localScale.x, 0.5f, 6f * Time.deltaTime), cars[4].transform.localScale.y, cars[4].transform.localScale.z);
                            cars[4].transform.localScale = new Vector3(cars[4].transform.localScale.x, Mathf.Lerp(cars[4].transform.localScale.y, 0.5f, 6f * Time.deltaTime), cars[4].transform.localScale.z);


                            if (cars[0].active) cars[0].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[0].GetComponentInParent<UIAnchor>().relativeOffset.x, 0f, 6f * Time.deltaTime);
                            if (cars[1].active) cars[1].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[1].GetComponentInParent<UIAnchor>().relativeOffset.x, 0f, 6f * Time.deltaTime);
                            if (cars[2].active) cars[2].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[2].GetComponentInParent<UIAnchor>().relativeOffset.x, -0.36f, 6f * Time.deltaTime);
                            if (cars[3].active) cars[3].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[3].GetComponentInParent<UIAnchor>().relativeOffset.x, 0f, 6f * Time.deltaTime);
                            if (cars[4].active) cars[4].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[4].GetComponentInParent<UIAnchor>().relativeOffset.x, 0.86f, 6f * Time.deltaTime);

                            cars[2].SetActive(true);
                            cars[4].SetActive(true);
                            cars[3].SetActive(true);
                        }
                        else
                        {
                            // Index 4 focused: cars 3 and 0 flank it, with car 0 wrapping round
                            // from the start of the array; car 1 is snapped to -0.46 and switched
                            // off together with car 2.
                            if (selectedCar == 4)
                            {
                                if (cars[1].active) cars[1].GetComponentInChildren<UISprite>().depth = 19;
                                if (cars[1].active) cars[1].GetComponentInParent<UIAnchor>().relativeOffset.x = -0.46f;
                                cars[1].SetActive(false);
                                cars[2].SetActive(false);

                                if (cars[0].active) cars[0].GetComponentInChildren<UISprite>().depth = 20;
                                if (cars[1].active) cars[1].GetComponentInChildren<UISprite>().depth = 20;
                                if (cars[2].active) cars[2].GetComponentInChildren<UISprite>().depth = 20;
                                if (cars[3].active) cars[3].GetComponentInChildren<UISprite>().depth = 20;
                                if (cars[4].active) cars[4].GetComponentInChildren<UISprite>().depth = 21;


                                cars[0].transform.localScale = new Vector3(Mathf.Lerp(cars[0].transform.localScale.x, 0.5f, 6f * Time.deltaTime), cars[0].transform.localScale.y, cars[0].transform.localScale.z);
                                cars[0].transform.localScale = new Vector3(cars[0].transform.localScale.x, Mathf.Lerp(cars[0].transform.localScale.y, 0.5f, 6f * Time.deltaTime), cars[0].transform.localScale.z);

                                cars[1].transform.localScale = new Vector3(Mathf.Lerp(cars[1].transform.localScale.x, 0.5f, 6f * Time.deltaTime), cars[1].transform.localScale.y, cars[1].transform.localScale.z);
                                cars[1].transform.localScale = new Vector3(cars[1].transform.localScale.x, Mathf.Lerp(cars[1].transform.localScale.y, 0.5f, 6f * Time.deltaTime), cars[1].transform.localScale.z);

                                cars[2].transform.localScale = new Vector3(Mathf.Lerp(cars[2].transform.localScale.x, 0.5f, 6f * Time.deltaTime), cars[2].transform.localScale.y, cars[2].transform.localScale.z);
                                cars[2].transform.localScale = new Vector3(cars[2].transform.localScale.x, Mathf.Lerp(cars[2].transform.localScale.y, 0.5f, 6f * Time.deltaTime), cars[2].transform.localScale.z);

                                cars[3].transform.localScale = new Vector3(Mathf.Lerp(cars[3].transform.localScale.x, 0.5f, 6f * Time.deltaTime), cars[3].transform.localScale.y, cars[3].transform.localScale.z);
                                cars[3].transform.localScale = new Vector3(cars[3].transform.localScale.x, Mathf.Lerp(cars[3].transform.localScale.y, 0.5f, 6f * Time.deltaTime), cars[3].transform.localScale.z);

                                cars[4].transform.localScale = new Vector3(Mathf.Lerp(cars[4].transform.localScale.x, 0.9f, 6f * Time.deltaTime), cars[4].transform.localScale.y, cars[4].transform.localScale.z);
                                cars[4].transform.localScale = new Vector3(cars[4].transform.localScale.x, Mathf.Lerp(cars[4].transform.localScale.y, 0.9f, 6f * Time.deltaTime), cars[4].transform.localScale.z);

                                if (cars[0].active) cars[0].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[0].GetComponentInParent<UIAnchor>().relativeOffset.x, 0.33f, 6f * Time.deltaTime);
                                if (cars[2].active) cars[2].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[2].GetComponentInParent<UIAnchor>().relativeOffset.x, 0.50f, 6f * Time.deltaTime);
                                if (cars[3].active) cars[3].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[3].GetComponentInParent<UIAnchor>().relativeOffset.x, -0.33f, 6f * Time.deltaTime);
                                if (cars[4].active) cars[4].GetComponentInParent<UIAnchor>().relativeOffset.x = Mathf.Lerp(cars[4].GetComponentInParent<UIAnchor>().relativeOffset.x, 0.48f, 6f * Time.deltaTime);
                                cars[4].SetActive(true);
                                cars[0].SetActive(true);
                                cars[3].SetActive(true);
                            }// Aston-Martin
                        }//Lmborghini
                    }//3rd
                }//2nd
            }//carSelection
            // The gem label is re-read from PlayerPrefs every frame, so spending in carUnlock
            // shows up without any explicit refresh.
            gemCountLabel.text = PlayerPrefs.GetInt("GEMS").ToString();
        }
        // A UnityEngine.Object used as a condition tests that the object exists, so this runs
        // every frame while the reference is assigned, whether or not the panel is active.
        if (acheivemntSelector)
		{
            currentLevelLabel.text = Constants.currentAcheivementNumber + " of 25";
        }
    }

    /// <summary>
    /// Turns finished touches into carousel steps, handling each touch by phase: Began records
    /// start time and position, Canceled voids the gesture, Ended measures it, and Moved and
    /// Stationary are ignored. All fingers share the start data, so with several touches the latest
    /// Began wins.
    /// </summary>
    public virtual void CheckSwipe()
    {
        //Check Input  
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        /* this is a new touch */
                        isSwipe = true;
                        fingerStartTime = Time.time;
                        fingerStartPos = touch.position;
                        break;

                    case TouchPhase.Canceled:
                        /* The touch is being canceled */
                        isSwipe = false;
                        break;

                    case TouchPhase.Ended:

                        float gestureTime = Time.time - fingerStartTime;
                        float gestureDist = (touch.position - fingerStartPos).magnitude;

                        if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist)
                        {
                            Vector2 direction = touch.position - fingerStartPos;
                            Vector2 swipeType = Vector2.zero;

                            // The dominant axis decides the swipe type, and vertical swipes are
                            // classified but never acted on. Example: a touch from (100, 200) to
                            // (30, 210) in 0.3 s travels about 70.7 px and has |dx| 70 > |dy| 10,
                            // so it is a leftward horizontal swipe and calls swipedLeft.
                            if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
                            {
                                // the swipe is horizontal:
                                swipeType = Vector2.right * Mathf.Sign(direction.x);
                            }
                            else
                            {
                                // the swipe is vertical:
                                swipeType = Vector2.up * Mathf.Sign(direction.y);
                            }

                            // A rightward swipe steps to the previous car and a leftward one to
                            // the next.
                            if (swipeType.x != 0.0f)
                            {
                                if (swipeType.x > 0.0f)
                                {
                                    // MOVE RIGHT
                                    swipedRight();
                                }
                                else
                                {
                                    // MOVE LEFT
                                    swipedLeft();
                                }
                            }
                        }

                        break;
                }
            }
        }
    }

    /// <summary>
    /// Moves to the next car, wrapping past the end: with five cars, index 4 becomes 0. A locked
    /// car shows the lock image and its price and disables nextButton; an unlocked car hides the
    /// lock and enables the button. priceLabel keeps its last text while an unlocked car is shown.
    /// </summary>
    public virtual void swipedLeft()
    {
        ++selectedCar;

        if (selectedCar > cars.Length - 1)
            selectedCar = 0;

        if (!carsUnlocked[selectedCar])
        {
            lockImage.SetActive(true);
            priceLabel.text = prices[selectedCar].ToString();
			nextButton.isEnabled = false;
        }
        else
        {
            lockImage.SetActive(false);
            nextButton.isEnabled = true;
        }
    }

    /// <summary>
    /// Mirror of swipedLeft: steps back one car, wrapping from 0 to cars.Length - 1 (0 becomes 4
    /// with five cars), then applies the same lock, price and button state.
    /// </summary>
    public virtual void swipedRight()
    {
        --selectedCar;

        if (selectedCar < 0)
            selectedCar = cars.Length - 1;

        if (!carsUnlocked[selectedCar])
        {
            lockImage.SetActive(true);
            priceLabel.text = prices[selectedCar].ToString();
             nextButton.isEnabled = false;
        }
        else
        {
            lockImage.SetActive(false);
            nextButton.isEnabled = true;
        }
    }

    /// <summary>
    /// Buys the focused car with gems. If the balance covers prices[selectedCar], the price is
    /// deducted and saved, the in-memory flag is set, the matching key is written as 1 and a toast
    /// is sent through InAppManager; otherwise the store opens and nothing is spent. Example: 120
    /// gems and a price of 100 leave 20.
    /// </summary>
    public virtual void carUnlock()
    {
        int gems = PlayerPrefs.GetInt("GEMS");

        if (gems >= prices[selectedCar])
        {
            carsUnlocked[selectedCar] = true;
            gems -= prices[selectedCar];
            PlayerPrefs.SetInt("GEMS", gems);

            // The index-to-key mapping mirrors the one Start reads; index 0 has no branch, so for
            // it only the in-memory flag changes.
            if (selectedCar == 4)
            {
                PlayerPrefs.SetInt("ASTOMARTIN", 1);
                InAppManager.SendMessage("ShowToast", "Stallion-XV Unlocked");
            }
            else
            if (selectedCar == 3)
            {
                PlayerPrefs.SetInt("LAMBORHINI", 1);
                InAppManager.SendMessage("ShowToast", "Lambor Sprint Unlocked");
            }
            else
            if (selectedCar == 2)
            {
                PlayerPrefs.SetInt("FORDUNLOCKED", 1);
                InAppManager.SendMessage("ShowToast", "Lord Bruno Unlocked");
            }
            else
            if (selectedCar == 1)
            {
                PlayerPrefs.SetInt("VANUNLOCKED", 1);
                InAppManager.SendMessage("ShowToast", "Van Rider Unlocked");
            }
            lockImage.SetActive(false);
            nextButton.isEnabled = true;
        }
        else storeMenu.SetActive(true);
    }

    /// <summary>
    /// Coroutine started by the difficulty buttons. It stores the vehicle name for the chosen
    /// index, shows the loading panel and picks the scene from the track name: SILVER loads scene
    /// 1, DECAYED scene 2 and WHITE scene 3. Any other name starts no new load.
    /// </summary>
    public virtual IEnumerator StartGame()
    {
        if (selectedCar == 0) Constants.currentVehicleName = "Mini_Cooper";
        else
            if (selectedCar == 1)
                Constants.currentVehicleName = "Van";
            else
                if (selectedCar == 2)
                    Constants.currentVehicleName = "Lord_Bruno";
                else
                    if (selectedCar == 3)
                        Constants.currentVehicleName = "Lamborghini_350GT";
                    else
                        if (selectedCar == 4)
                            Constants.currentVehicleName = "Aston_Martin_DB5";
        ShowLoading();
        if (Constants.CurrentTrackName == "SILVER")
            async = Application.LoadLevelAsync(1); // Silver Track
        else
        if (Constants.CurrentTrackName == "DECAYED")
            async = Application.LoadLevelAsync(2); // Decayed Track
        else
        if (Constants.CurrentTrackName == "WHITE")
            async = Application.LoadLevelAsync(3); // White Track
        // Yielding the AsyncOperation suspends the coroutine until the load completes, while
        // Update copies async.progress into the bar.
        yield return async;
    }
    
    /// <summary>
    /// Opens the Easy/Hard popup, the last step before a scene load.
    /// </summary>
    public virtual void SelectComplexityLevel()
    {
        LevelSelectPopup.SetActive(true);
    }

    /// <summary>
    /// The difficulty is saved before the coroutine starts, so it is already in PlayerPrefs when
    /// the track scene loads.
    /// </summary>
    public  virtual void EasyLevelBtn()
    {
        PlayerPrefs.SetString(Constants.PREF_COMPLEXITY_LEVEL, "Easy");
        StartCoroutine(StartGame());
    }

    public virtual void HardLevelBtn()
    {
        PlayerPrefs.SetString(Constants.PREF_COMPLEXITY_LEVEL, "Hard");
         StartCoroutine(StartGame());
    }

    /// <summary>
    /// Opens the car panel from the main menu, the first step of the play path.
    /// </summary>
    public virtual void Play()
    {
        if (!isBackPress)
        {
            mainMenu.SetActive(false);
            gameSelector.SetActive(true);
        }
    }
	
	/// <summary>
	/// Leaves the car panel for the track picker. It refreshes the picker's gem label and stores
	/// the focused car's name, using the same index-to-name mapping as StartGame.
	/// </summary>
	public virtual void carSelectorNext()
	{
		gameSelector.SetActive(false);
		TrackSelectorUI.SetActive(true);
		GemsCountTrackLabel.text = PlayerPrefs.GetInt("GEMS", 0) + string.Empty;
		
        if (selectedCar == 0) Constants.currentVehicleName = "Mini_Cooper";
        else
            if (selectedCar == 1)
                Constants.currentVehicleName = "Van";
            else
                if (selectedCar == 2)
                    Constants.currentVehicleName = "Lord_Bruno";
                else
                    if (selectedCar == 3)
                        Constants.currentVehicleName = "Lamborghini_350GT";
                    else
                        if (selectedCar == 4)
                            Constants.currentVehicleName = "Aston_Martin_DB5";
	}

	
	/// <summary>
	/// Shared by the three track buttons: hides the picker and opens the mission list.
	/// </summary>
	public virtual void TrackSelectorNext()
	{
		gameSelector.SetActive(false);
		acheivemntSelector.SetActive(true);
		TrackSelectorUI.SetActive(false);
	}

    /// <summary>
    /// Loads scene 1 behind the loading panel straight away, without using the chosen track or
    /// difficulty.
    /// </summary>
    public virtual IEnumerator RescueOnClick()
    {
        if (!isBackPress)
        {
            loadingContent.SetActive(true);
            async = Application.LoadLevelAsync(1); // Silver Track
            yield return async;
        }
    }

    /// <summary>
    /// StartGame calls this before starting its load, so the panel holding the bar is visible while
    /// the load runs.
    /// </summary>
    public virtual void ShowLoading()
    {

        loadingContent.SetActive(true);
    }

    /// <summary>
    /// Same as RescueOnClick: scene 1 behind the loading panel.
    /// </summary>
    public  virtual IEnumerator EndlessOnClick()
    {
        if (!isBackPress)
        {
            loadingContent.SetActive(true);
            async = Application.LoadLevelAsync(1); // Silver Track
            yield return async;
        }
    }

    /// <summary>
    /// Besides opening settings, this also asks the ad manager object for an interstitial.
    /// </summary>
    public  virtual void Settings()
    {
        if (!isBackPress)
        {
            mainMenu.active = false;
            settingMenu.active = true;
            AdMobMang.SendMessage("RequestInterstitial");
        }
    }

    public  virtual void HelpMenu()
    {
        if (!isBackPress)
        {
            mainMenu.active = false;
            helpMenu.active = true;
        }
    }

    /// <summary>
    /// Asks the rating object to show its popup, and skips the call when that object is not
    /// assigned.
    /// </summary>
    public  virtual void HighScore()
    {
        if (!isBackPress)
        {
            if (RateUsAndroid != null)
                RateUsAndroid.SendMessage("CreateRateUsPopup");
        }
    }

    /// <summary>
    /// Shared back action for settings, help, store and the car panel: shows the main menu and
    /// hides those four panels.
    /// </summary>
    public  virtual void Back()
    {
        mainMenu.SetActive(true);
        settingMenu.SetActive(false);
        helpMenu.SetActive(false);
        storeMenu.SetActive(false);
        gameSelector.SetActive(false);
    }

    public  virtual void BackFromStore()
    {
        // When the store was opened from the car or track picker, that picker stays up and the main
        // menu is not restored.
        if( !gameSelector.active && !TrackSelectorUI.active )
            mainMenu.SetActive(true);
        settingMenu.SetActive(false);
        helpMenu.SetActive(false);
        storeMenu.SetActive(false);
    }

    /// <summary>
    /// Back from the mission list returns to the track picker, reversing TrackSelectorNext.
    /// </summary>
    public  virtual void BackFromMission()
    {
        TrackSelectorUI.SetActive(true);
        acheivemntSelector.SetActive(false);
    }
	
	/// <summary>
	/// Back from the track picker to the car panel; the Escape handler calls it as well.
	/// </summary>
	public virtual void BackFromTrackSelector()
	{
		TrackSelectorUI.SetActive(false);
		gameSelector.SetActive(true);
	}

    /// <summary>
    /// The exit prompt is hidden before Application.Quit, which has no effect in the editor.
    /// </summary>
    public virtual void Exit()
    {
        isBackPress = false;
        exitMenu.active = false;
        Application.Quit();
    }

    /// <summary>
    /// Cancels the exit prompt that Escape opens from the main menu, and shows the main menu again.
    /// </summary>
    public virtual void dontExit()
    {
        isBackPress = false;
        exitMenu.active = false;
        mainMenu.SetActive(true);
    }

    public  virtual void StoreOnClick()
    {
        if (!isBackPress)
        {
            mainMenu.SetActive(false);
            storeMenu.SetActive(true);
        }
    }

    /// <summary>
    /// Opens an external page in the system browser; twitterOnClick does the same with another
    /// address.
    /// </summary>
    public  virtual void facebookOnClick()
    {
        Application.OpenURL("https://www.facebook.com/ExampleRacingPage");
    }

    public  virtual void twitterOnClick()
    {
        Application.OpenURL("https://www.twitter.com/examplestudio");
    }

    /// <summary>
    /// Tapping beside the difficulty popup closes it without making a choice.
    /// </summary>
    public  virtual void EasyhardSideClick()
    {
        LevelSelectPopup.SetActive(false);
    }

    /// <summary>
    /// Hides every purchase popup at once, so it works whichever one is open; Escape calls it too.
    /// </summary>
    public  virtual void InAppBackBtnClick()
    {
        removeAdPopup.SetActive(false);
        StarterInAppPopup.SetActive(false);
        SuperInAppPopup.SetActive(false);
        MegaInAppPopup.SetActive(false);
        SuperMegaInAppPopup.SetActive(false);
        JumboInAppPopup.SetActive(false);
        TwitterInAppPopup.SetActive(false);
        FBInAppPopup.SetActive(false);
    }

    /// <summary>
    /// Each of these methods only opens its popup; the purchase itself happens in the matching
    /// BuyOnClick method.
    /// </summary>
    public  virtual void RemoveAdOnClick()
    {
        removeAdPopup.SetActive(true);
    }

    public  virtual void StarterInAppOnClick()
    {
        StarterInAppPopup.SetActive(true);
    }

    public  virtual void SuperInAppOnClick()
    {
        SuperInAppPopup.SetActive(true);
    }

    public  virtual void MegaInAppOnClick()
    {
        MegaInAppPopup.SetActive(true);
    }

    public  virtual void SuperMegaInAppOnClick()
    {
        SuperMegaInAppPopup.SetActive(true);
    }

    public  virtual void JumboInAppOnClick()
    {
        JumboInAppPopup.SetActive(true);
    }

    public  virtual void TwitterInAppPopupOnClick()
    {
        TwitterInAppPopup.SetActive(true);
    }

    public  virtual void FBFreeGemPopupOnClick()
    {
        FBInAppPopup.SetActive(true);
    }

    /// <summary>
    /// Purchases are handed to InAppManager by message, with a product id taken from Constants;
    /// nothing happens when the manager is not assigned.
    /// </summary>
    public  virtual void RemoveAdBuyOnClick()
    {
        if (InAppManager != null)
            InAppManager.SendMessage("PurchaseProduct", Constants.RemoveAdProdId);
    }

    public  virtual void StarterBuyOnClick()
    {
        if (InAppManager != null)
            InAppManager.SendMessage("PurchaseProduct", Constants.StarterPackProdId);
    }

    public  virtual void SuperBuyOnClick()
    {
        if (InAppManager != null)
            InAppManager.SendMessage("PurchaseProduct", Constants.SuperPackProdId);
    }

    public  virtual void MegaBuyOnClick()
    {
        if (InAppManager != null)
            InAppManager.SendMessage("PurchaseProduct", Constants.MegaPackProdId);
    }

    public  virtual void SuperMegaBuyOnClick()
    {
        if (InAppManager != null)
            InAppManager.SendMessage("PurchaseProduct", Constants.SuperMegaPackProdId);
    }

    public  virtual void JumboBuyOnClick()
    {
        if (InAppManager != null)
            InAppManager.SendMessage("PurchaseProduct", Constants.JumboPackProdId);
    }

    /// <summary>
    /// Social gem offers are passed to their manager objects, and skipped when those objects are
    /// not assigned.
    /// </summary>
    public  virtual void twitterForGems()
    {
        if (TwitterManager != null)
            TwitterManager.SendMessage("FollowOnTwitter");
    }

    public  virtual void fbForGems()
    {
        if (FBManager != null)
            FBManager.SendMessage("FBLogin");
    }
	
	/// <summary>
	/// The track buttons store the name that StartGame maps to a scene index, then go on to the
	/// mission list.
	/// </summary>
	public virtual void SilverHillSelected()
	{
		Constants.CurrentTrackName = "SILVER";
		TrackSelectorNext();
	}
	
	public virtual void DecayedHillSelected()
	{
		Constants.CurrentTrackName = "DECAYED";
		TrackSelectorNext();
	}
	
	public virtual void WhiteHillSelected()
	{
		Constants.CurrentTrackName = "WHITE";
		TrackSelectorNext();
	}
	
	/// <summary>
	/// Buys the Decayed track with the same flow as carUnlock, using the price from Constants. It
	/// writes 1, the exact value Start tests, swaps the locked art for the unlocked art and updates
	/// the picker's gem label; if the balance is too small, the store opens instead.
	/// </summary>
	public virtual void PurchaseDecayedHill()
	{
        int gems = PlayerPrefs.GetInt("GEMS");

        if (gems >= Constants.DecayedHillPrice)
        {
            gems -= Constants.DecayedHillPrice;
            PlayerPrefs.SetInt("GEMS", gems);
            PlayerPrefs.SetInt(KEY_DECAYED_Hill, 1);
			DecayedHillLocked.SetActive(false);
			DecayedHillUnlocked.SetActive(true);
			GemsCountTrackLabel.text = gems + string.Empty;
            InAppManager.SendMessage("ShowToast", "The Decayed Mountains unlocked");
        }
        else storeMenu.SetActive(true);
	}
	
	/// <summary>
	/// Same purchase flow for the White track, with its own price and key.
	/// </summary>
	public virtual void PurchaseWhiteHills()
	{
        int gems = PlayerPrefs.GetInt("GEMS");

        if (gems >= Constants.WhiteHillPrice)
        {
            gems -= Constants.WhiteHillPrice;
            PlayerPrefs.SetInt("GEMS", gems);
            PlayerPrefs.SetInt(KEY_WHITE_HILL, 1);
			WhiteHillLocked.SetActive(false);
			WhiteHillUnlocked.SetActive(true);
			GemsCountTrackLabel.text = gems + string.Empty;
            InAppManager.SendMessage("ShowToast", "The White Hills unlocked");
        }
        else storeMenu.SetActive(true);
	}

    public virtual void GTAdClosed()
    {
        GTAdGameObj.SetActive(false);
    }

    /// <summary>
    /// Tapping beside the toast dismisses it.
    /// </summary>
    public virtual void ToastSideClick()
    {
        ToastPopUp.SetActive(false);
    }

    public virtual void nextCarBtn()
    {
        // Buttons stop at the ends instead of wrapping, then refresh the lock as a swipe does.
        if (selectedCar == cars.Length - 1) return;
        swipedLeft();
	}

    /// <summary>
    /// Reuses swipedRight, which decrements selectedCar and refreshes the lock, price and button
    /// state.
    /// </summary>
    public virtual void previousCarBtn()
    {
        if (selectedCar == 0) return;
        swipedRight();
    }
}
