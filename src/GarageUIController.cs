/*
 * Runs the garage menu. It parses the underscore-separated unlock strings in StaticVariables into
 * int arrays and shows one of five cars with its name, power and price panels. The player can step
 * through the cars, buy them with money or gold, and move on to mission selection, mission info or
 * the store. The storeClicked, missionSelectionClicked and missionInfoClicked flags record the
 * open page, and OnMissionBack reads them to close pages one at a time. While the tutorial
 * component reports tutoShowing, most handlers return early or move the tutorial to a fixed step.
 * Unlocks are saved to PlayerPrefs through SetString.
 */
using UnityEngine;

public class GarageUIController : MonoBehaviour
{

    /// <summary>
    /// Shared handle that MenuCamera reads every frame. OnEnable sets it only when it is empty, so
    /// the first enabled instance keeps it until it is disabled.
    /// </summary>
    public static GarageUIController _garageUi;
    /// <summary>
    /// Price panel textures for each car, indexed by car number minus one, like the other per-car
    /// arrays here (carDetails, carNames, cars, carCostMoney, carCostGold, carImagesDown,
    /// carNamesStrings).
    /// </summary>
    public Texture[] buyCoins;
    public Texture[] buyGold;

    public Texture[] carDetails;
    public Texture[] carNames;
    public GUIText carPowerVal;
    public GUITexture carName;
    public GUITexture carDetailMain;
    public GUITexture buyDetailMain;
    public GUITexture goldDetailMain;
    public GUITexture playButton;

    /// <summary>
    /// Car models in the garage scene; Start and SetCarDetails loop over the first five entries and
    /// leave exactly one of them active.
    /// </summary>
    public GameObject[] cars;
    /// <summary>
    /// UI groups that ShowUi slides in and HideUi reverses. Index 0 is also reversed when an unlock
    /// popup opens, and indexes 1 and 2 are hidden while mission info is shown.
    /// </summary>
    public MoveUIBase[] _animationParents;
    public bool cameraCameToStart = false;
    /// <summary>
    /// MenuCamera reacts to drags and taps only while this is true; it is set false when the
    /// mission pages or the store open and true again on the way back.
    /// </summary>
    public bool cameraEffectCanPlay = false;
    public GameObject carSelectionPage;
    MissionInfoPage _missionInfo;

    /// <summary>
    /// Prices per car, indexed by car number minus one, checked by BuyCarWithMoney and
    /// BuyCarWithGold.
    /// </summary>
    public int[] carCostMoney;
    public int[] carCostGold;

    public GUIText totalGold;
    public GUIText totalMoney;

    public GUIText stunRunStars;
    public GUIText destructionStars;
    public GUIText getAwayStars;

    public GUIText totalStars;

    public GUIText carNameString;

    GarageTuto _garageTuto;

    public GameObject[] carImagesDown;
    public Texture[] carNormalDown;

    public GameObject glowEffect;

    public ButtonAnims storePage;
    public ButtonAnims missionSelctionPage;
    public ButtonAnims missionInfoPage;

    public MoveUIBase unlockAllCarsPopup;
    public MoveUIBase unlockAllLevelsPopup;

    public MoveUIBase unlockAlllevelsSide;
    public MoveUIBase unlockAllcarsSide;

    public MoveUIBase lockforGetAway;
    public MoveUIBase lockforDestuction;

    public MoveUIBase mask;

    /// <summary>
    /// Car on show, from 1 to 5; SetCarForward and SetCarBackward keep it in that range.
    /// </summary>
    int carNumber;
    bool carSet = false;

    /// <summary>
    /// OnMissionBack checks storeClicked first, then missionSelectionClicked, then
    /// missionInfoClicked, and loads the main menu when none is set.
    /// </summary>
    bool storeClicked = false;

    bool missionSelectionClicked = false;
    bool missionInfoClicked = false;

    bool lockGetaway = false;
    bool lockDestruction = false;

    public string[] carNamesStrings;


    public GameObject Btn_5Videos;
    public GameObject Btn_VideoReward;
    public GameObject Btn_VideoRewardStore;

    void OnEnable()
    {
        //Check any another instance exist 
        if (_garageUi == null)
        {
            //transfer the control to the current instance
            _garageUi = this;
        }
    }

    void OnDisable()
    {
        if (_garageUi != null)
        {
            _garageUi = null;
        }
    }

    void Start()
    {

        // These components are fetched before ShowUi and CheckUnlocks because CheckUnlocks calls
        // SetCarDetails, which reads _garageTuto.tutoShowing.
        _garageTuto = GetComponent<GarageTuto>();
        _missionInfo = missionInfoPage.GetComponent<MissionInfoPage>();
        // The garage opens on the car in use; CheckUnlocks copies this into carNumber.
        StaticVariables.selectedCartoShow = StaticVariables.currentlyUsingCar;
        // Only the first model is turned on here. SetCarDetails then switches to the selected one,
        // unless the tutorial makes it return early, in which case car 1 stays visible.
        for (int i = 0; i < 5; i++)
        {
            if (i != 0)
            {
                cars[i].SetActive(false);
            }
            else
            {
                cars[i].SetActive(true);
            }
        }
        ShowUi();
        cameraEffectCanPlay = true;
        storePage.ReverseAll();
        CheckUnlocks();
        // CountGarageLoad runs 0.8 s after start and may open the unlock-all-cars popup.
        Invoke("CountGarageLoad", 0.8f);

        // These flags hold the strings "true" and "false", so they are compared as text.
        if (StaticVariables.unlockedAllCars == "false" && StaticVariables.garageTutoshown == "true")
        {
            unlockAllcarsSide.CallStart();
        }

        AudioManager._manager.GetComponent<AudioSource>().clip = AudioManager._manager.menuPageSound;
        AudioManager._manager.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Rebuilds unlockedCars and the three star arrays from their saved strings, then refreshes the
    /// panels, totals and star counts. Each string needs at least five integer fields, or the
    /// indexing or int.Parse throws.
    /// </summary>
    public void CheckUnlocks()
    {
        StaticVariables.unlockedCars = new int[5];
        // Example: "1_1_0_0_0_" splits into 1, 1, 0, 0, 0 and a trailing empty field, which the
        // loop never reads.
        string[] _fields = StaticVariables.unlockedCarString.Split('_');
        for (int i = 0; i < 5; i++)
        {
            StaticVariables.unlockedCars[i] = int.Parse(_fields[i]);
        }

        // The price panels are cleared first; SetCarDetails fills them again only for a locked
        // car.
        carDetailMain.texture = null;
        buyDetailMain.texture = null;
        goldDetailMain.texture = null;
        // When car 1 is locked, the preview falls back to car 1 with play disabled and the
        // thumbnail strip is not shifted.
        if (StaticVariables.unlockedCars[0] == 1)
        {
            playButton.enabled = true;
            SetCarDetails(StaticVariables.selectedCartoShow);
            SetDownCars();
        }
        else
        {
            playButton.enabled = false;
            SetCarDetails(1);
        }

        totalGold.text = StaticVariables.totalGameGold.ToString();
        totalMoney.text = StaticVariables.totalGameScore.ToString();

        stunRunStars.text = StaticVariables.stuntLevelStars + "/15";
        destructionStars.text = StaticVariables.destroyLevelStars + "/15";
        getAwayStars.text = StaticVariables.getAwayStars + "/15";

        // Sum of the three categories, each shown out of 15; for example 10 + 7 + 3 shows 20.
        totalStars.text = (StaticVariables.stuntLevelStars + StaticVariables.destroyLevelStars + StaticVariables.getAwayStars).ToString();

        carNumber = StaticVariables.selectedCartoShow;

        StaticVariables.unlockedStarsTheme1 = new int[5];
        StaticVariables.unlockedStarsTheme2 = new int[5];
        StaticVariables.unlockedStarsTheme3 = new int[5];

        _fields = StaticVariables.unlockedStarsTheme1String.Split('_');
        for (int i = 0; i < 5; i++)
        {
            StaticVariables.unlockedStarsTheme1[i] = int.Parse(_fields[i]);
        }

        _fields = StaticVariables.unlockedStarsTheme2String.Split('_');
        for (int i = 0; i < 5; i++)
        {
            StaticVariables.unlockedStarsTheme2[i] = int.Parse(_fields[i]);
        }


        _fields = StaticVariables.unlockedStarsTheme3String.Split('_');
        for (int i = 0; i < 5; i++)
        {
            StaticVariables.unlockedStarsTheme3[i] = int.Parse(_fields[i]);
        }
    }

    /// <summary>
    /// The counter is static and so outlives the scene. It is reset to 0 when it reaches 2, so the
    /// popup check runs on every second garage load: 1, 2 (popup, reset), 1, 2 (popup).
    /// </summary>
    void CountGarageLoad()
    {
        StaticVariables.garageLoadedNumber++;
        if (StaticVariables.garageLoadedNumber == 2)
        {
            if (StaticVariables.unlockedAllCars == "false")
            {
                unlockAllCarsPopup.CallStart();
                mask.CallStart();
                // The main UI group slides away behind the popup, and garagePopupShowing records
                // that a popup is up.
                _animationParents[0].Reverse();
                StaticVariables.garagePopupShowing = true;
            }
            StaticVariables.garageLoadedNumber = 0;
        }
    }

    /// <summary>
    /// Same pattern as CountGarageLoad, but it counts openings of mission selection and checks on
    /// every third one.
    /// </summary>
    void OnLevelSelLoad()
    {
        StaticVariables.levelSelctionLoadedNumber++;
        if (StaticVariables.levelSelctionLoadedNumber == 3)
        {
            if (StaticVariables.unlockedAllLevels == "false")
            {
                unlockAllLevelsPopup.CallStart();
                mask.CallStart();
                _animationParents[0].Reverse();
                StaticVariables.garagePopupShowing = true;
            }
            StaticVariables.levelSelctionLoadedNumber = 0;
        }
    }

    /// <summary>
    /// The totals are refreshed every frame, so changes made elsewhere show up without a page
    /// change.
    /// </summary>
    void Update()
    {
        totalGold.text = StaticVariables.totalGameGold.ToString();
        totalMoney.text = StaticVariables.totalGameScore.ToString();

    }

    /// <summary>
    /// Play on the car page. With reloadClicked set, it restores the level and theme held in the
    /// temp values and goes straight to the loading scene. Otherwise it swaps the car page for
    /// mission selection.
    /// </summary>
    public void OnCarSelectionPlay()
    {
        Btn_VideoReward.SetActive(false);

        // While the store is open, only the video reward button is hidden.
        if (storeClicked) return;

        if (StaticVariables.reloadClicked)
        {
            StaticVariables.selectedLevelNumber = StaticVariables.tempSelectedLevel;
            StaticVariables.selectedThemeNumber = StaticVariables.tempSelectedTheme;
            StaticVariables.reloadClicked = false;
			// The Loading scene streams and then opens whatever scene name is put in
			// Loading.levelname.
			Loading.levelname = "GameScene1";
            Application.LoadLevel("Loading");
            return;
        }

        // During the tutorial this moves it to step 4 and lights the glow effect.
        if (_garageTuto.tutoShowing)
        {
            _garageTuto.SetTuto(4);
            glowEffect.SetActive(true);
        }
        else
        {
            glowEffect.SetActive(false);
        }
        carSelectionPage.SetActive(false);
        missionSelctionPage.CallAllAnims();
        missionSelectionClicked = true;

        // Camera drags are switched off while the mission pages are up.
        cameraEffectCanPlay = false;

        unlockAllcarsSide.Reverse();
        OnLevelSelLoad();

        if (StaticVariables.unlockedAllLevels == "false" && StaticVariables.garageTutoshown == "true")
        {
            unlockAlllevelsSide.CallStart();
        }
    }


    public void HideUi()
    {
        for (int i = 0; i < _animationParents.Length; i++)
        {
            _animationParents[i].Reverse();
        }

        carDetailMain.texture = null;
        buyDetailMain.texture = null;
        goldDetailMain.texture = null;
        cameraCameToStart = false;
    }
    public void ShowUi()
    {
        for (int i = 0; i < _animationParents.Length; i++)
        {
            _animationParents[i].CallStart();
        }
        // cameraCameToStart turns true one second after the groups start sliding in; HideUi sets
        // it false again.
        Invoke("SetCameraCameToStart", 1.0f);

    }
    void SetCameraCameToStart()
    {
        cameraCameToStart = true;
    }

    /// <summary>
    /// The video reward buttons are switched before the tutorial check, so they change even when
    /// the tutorial blocks the rest of the back action.
    /// </summary>
    public void OnMissionBack()
    {
        Btn_VideoReward.SetActive(true);
        Btn_VideoRewardStore.SetActive(false);

        if (_garageTuto.tutoShowing) return;
        if (storeClicked)
        {
            storePage.ReverseAll();
            storeClicked = false;
            cameraEffectCanPlay = true;
            // OnStoreClick set this true; clearing it lets MenuCamera start taps again, since it
            // ignores them while canControl is set.
            SwipeScript.canControl = false;
        }
        else if (missionSelectionClicked)
        {
            missionSelctionPage.ReverseAll();
            missionSelectionClicked = false;
            carSelectionPage.SetActive(true);

            if (StaticVariables.unlockedAllCars == "false" && StaticVariables.garageTutoshown == "true")
            {
                unlockAllcarsSide.CallStart();
            }
            unlockAlllevelsSide.Reverse();

            cameraEffectCanPlay = true;
        }
        else if (missionInfoClicked)
        {
            missionInfoPage.ReverseAll();
            missionInfoClicked = false;
            // Goes back from mission info to mission selection and re-shows groups 1 and 2, which
            // ThemeSelection hid.
            missionSelctionPage.CallAllAnims();
            if (StaticVariables.unlockedAllLevels == "false" && StaticVariables.garageTutoshown == "true")
            {
                unlockAlllevelsSide.CallStart();
            }
            missionSelectionClicked = true;
            _animationParents[1].CallStart();
            _animationParents[2].CallStart();
        }
        else
        {
            // No page is open, so back leaves the garage for the menu scene through the loading
            // screen.
            Loading.levelname = "Menu";
            Application.LoadLevel("Loading");
        }

    }

    /// <summary>
    /// carSet blocks further presses for 1 s, until ClearCarSet runs. This keeps the 0.8 s
    /// thumbnail slides from overlapping and the strip from drifting. The click sound plays even
    /// when already at car 5.
    /// </summary>
    public void SetCarForward()
    {
        if (_garageTuto.tutoShowing || carSet) return;

        if (carNumber < 5)
        {
            carNumber++;
            StaticVariables.selectedCartoShow = carNumber;

            SetCarDetails(carNumber);

            // True shifts every thumbnail 0.3 to the left, bringing the next car into the selected
            // slot.
            SetDownCar(true);
            carSet = true;

            Invoke("ClearCarSet", 1.0f);
        }

        AudioSource.PlayClipAtPoint(AudioManager._manager.carSelectionButton, Vector3.zero);
    }

    /// <summary>
    /// Mirror of SetCarForward: it stops at car 1, shifts the strip right and uses the same 1 s
    /// carSet lock.
    /// </summary>
    public void SetCarBackward()
    {
        if (_garageTuto.tutoShowing || carSet) return;

        if (carNumber > 1)
        {
            carNumber--;
            StaticVariables.selectedCartoShow = carNumber;

            SetCarDetails(carNumber);
            SetDownCar(false);
            carSet = true;
            Invoke("ClearCarSet", 1.0f);
        }

        AudioSource.PlayClipAtPoint(AudioManager._manager.carSelectionButton, Vector3.zero);
    }

    void ClearCarSet()
    {
        carSet = false;
    }

    /// <summary>
    /// Shifts all five thumbnails left by 0.3 for each car before the selected one; for example,
    /// selected car 3 moves them by -0.6 over 0.4 s. MoveAdd offsets from the current position, so
    /// the result depends on the strip starting unshifted. Every thumbnail gets the small scale
    /// first, then the selected one is enlarged.
    /// </summary>
    void SetDownCars()
    {
        for (int i = 0; i < 5; i++)
        {
            iTween.MoveAdd(carImagesDown[i], iTween.Hash("x", -0.3f * (StaticVariables.selectedCartoShow - 1), "time", 0.4f));
            carImagesDown[i].transform.localScale = new Vector3(-0.1f, -0.02f, 1);
        }

        carImagesDown[StaticVariables.selectedCartoShow - 1].transform.localScale = new Vector3(0.02f, 0.02f, 1);
    }
    /// <summary>
    /// Call this after selectedCartoShow has changed. True means the number went up by one, so the
    /// previous thumbnail is at index selectedCartoShow - 2; false means it went down, so the
    /// previous one is at index selectedCartoShow. Example: going from car 2 to car 3 with true
    /// enlarges index 2 and shrinks index 1.
    /// </summary>
    public void SetDownCar(bool left)
    {
        for (int i = 0; i < 5; i++)
        {
            if (left)
            {
                iTween.MoveAdd(carImagesDown[i], iTween.Hash("x", -0.3f, "time", 0.8f));
            }
            else
            {
                iTween.MoveAdd(carImagesDown[i], iTween.Hash("x", 0.3f, "time", 0.8f));
            }
        }

        carImagesDown[StaticVariables.selectedCartoShow - 1].transform.localScale = new Vector3(0.02f, 0.02f, 1);
        if (left)
        {
            carImagesDown[StaticVariables.selectedCartoShow - 2].transform.localScale = new Vector3(-0.1f, -0.02f, 1);

            // MoveFrom slides each panel from x 1.5 back to its place over 0.5 s; the backward
            // branch slides in from -1.5.
            iTween.MoveFrom(carDetailMain.gameObject, iTween.Hash("x", 1.5f, "easetype", iTween.EaseType.linear, "Time", 0.5f));
            iTween.MoveFrom(buyDetailMain.gameObject, iTween.Hash("x", 1.5f, "easetype", iTween.EaseType.linear, "Time", 0.5f));
            iTween.MoveFrom(goldDetailMain.gameObject, iTween.Hash("x", 1.5f, "easetype", iTween.EaseType.linear, "Time", 0.5f));
        }
        else
        {
            carImagesDown[StaticVariables.selectedCartoShow].transform.localScale = new Vector3(-0.1f, -0.02f, 1);

            iTween.MoveFrom(carDetailMain.gameObject, iTween.Hash("x", -1.5f, "easetype", iTween.EaseType.linear, "Time", 0.5f));
            iTween.MoveFrom(buyDetailMain.gameObject, iTween.Hash("x", -1.5f, "easetype", iTween.EaseType.linear, "Time", 0.5f));
            iTween.MoveFrom(goldDetailMain.gameObject, iTween.Hash("x", -1.5f, "easetype", iTween.EaseType.linear, "Time", 0.5f));
        }
    }

    /// <summary>
    /// Shows car carNumber, from 1 to 5; the parameter hides the field of the same name. During the
    /// tutorial only car 1 gets through, and nothing happens while the store is open. The method
    /// fades the camera, sends MoveTheCamera through SendMessage on this GameObject, turns on only
    /// the matching model and picks the panels. Locked cars show price panels and disable play,
    /// except car 2, which shows the video unlock button instead. Unlocked cars clear the panels
    /// and enable play.
    /// </summary>
    public void SetCarDetails(int carNumber)
    {
        if (_garageTuto.tutoShowing && carNumber != 1) return;
        if (storeClicked) return;

        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(iTween.Hash("amount", 0.5f, "time", .5f));

        SendMessage("MoveTheCamera");
        carName.texture = carNames[carNumber - 1];

        carNameString.text = carNamesStrings[carNumber - 1];

        totalGold.text = StaticVariables.totalGameGold.ToString();
        totalMoney.text = StaticVariables.totalGameScore.ToString();

        // Power rises by 10 per car: car 1 shows (205) and car 3 shows (225).
        carPowerVal.text = "(" + (205 + (carNumber - 1) * 10) + ")";
        for (int i = 0; i < 5; i++)
        {
            if (i == carNumber - 1)
            {
                cars[i].SetActive(true);
            }
            else
            {
                cars[i].SetActive(false);
            }
        }
        if (carNumber > 1)
        {
            if (StaticVariables.unlockedCars[carNumber - 1] == 0)
            {
                carDetailMain.texture = carDetails[carNumber - 1];
                buyDetailMain.texture = buyCoins[carNumber - 1];
                goldDetailMain.texture = buyGold[carNumber - 1];
                playButton.enabled = false;

                // Car 2 is unlocked by videos, so its price panels are cleared and Btn_5Videos is
                // shown in their place.
                if (carNumber == 2)
                {
                    Debug.Log("---- Enable Video Unlcok Button");

                    carDetailMain.texture = null;
                    buyDetailMain.texture = null;
                    goldDetailMain.texture = null;

                    Btn_5Videos.SetActive(true);
                }
                else
                {
                    Debug.Log("---- Disable Video Unlcok Button");

                    carDetailMain.texture = carDetails[carNumber - 1];
                    buyDetailMain.texture = buyCoins[carNumber - 1];
                    goldDetailMain.texture = buyGold[carNumber - 1];

                    Btn_5Videos.SetActive(false);
                }
            }
            else
            {
                playButton.enabled = true;

                carDetailMain.texture = null;
                buyDetailMain.texture = null;
                goldDetailMain.texture = null;

                Btn_5Videos.SetActive(false);
            }
        }
        else
        {
            Btn_5Videos.SetActive(false);

            // On this path no SetDownCar call slides the panels in, so a locked car 1 slides its
            // own panels in from the left.
            if (StaticVariables.unlockedCars[carNumber - 1] == 0)
            {
                carDetailMain.texture = carDetails[0];
                buyDetailMain.texture = buyCoins[0];
                goldDetailMain.texture = buyGold[0];
                playButton.enabled = false;

                Btn_5Videos.SetActive(false);

                iTween.MoveFrom(carDetailMain.gameObject, iTween.Hash("x", -1.5f, "easetype", iTween.EaseType.linear, "Time", 0.5f));
                iTween.MoveFrom(buyDetailMain.gameObject, iTween.Hash("x", -1.5f, "easetype", iTween.EaseType.linear, "Time", 0.5f));
                iTween.MoveFrom(goldDetailMain.gameObject, iTween.Hash("x", -1.5f, "easetype", iTween.EaseType.linear, "Time", 0.5f));
            }
            else
            {
                playButton.enabled = true;
                
                carDetailMain.texture = null;
                buyDetailMain.texture = null;
                goldDetailMain.texture = null;
            }
        }
    }

    public void NextMission()
    {
        // Mission paging is blocked while the tutorial runs.
        if (_garageTuto.tutoShowing) return;
        _missionInfo.NextPage();
    }
    public void PrevMission()
    {
        if (_garageTuto.tutoShowing) return;
        _missionInfo.PrevPage();
    }

    /// <summary>
    /// During the tutorial only theme 1 opens mission info, and it moves the tutorial to step 5.
    /// The method hides mission selection, groups 1 and 2 and the levels side banner, which
    /// OnMissionBack brings back.
    /// </summary>
    public void ThemeSelection()
    {
        if (_garageTuto.tutoShowing)
        {
            if (StaticVariables.selectedThemeNumber != 1) return;
            _garageTuto.SetTuto(5);
        }
        cameraEffectCanPlay = false;

        missionInfoPage.CallAllAnims();

        _missionInfo.OnStartGo();
        missionInfoClicked = true;
        missionSelctionPage.ReverseAll();
        missionSelectionClicked = false;
        _animationParents[1].Reverse();
        _animationParents[2].Reverse();
        unlockAlllevelsSide.Reverse();
    }

    public void OnMissionPlayButton()
    {
        StaticVariables.selectedLevelNumber = _missionInfo.number + 1;
        // The car on show is saved as the car in use before the game scene loads.
        PlayerPrefs.SetInt("CurrentlyUsingCar", StaticVariables.selectedCartoShow);

		Loading.levelname = "GameScene1";
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// Does nothing if the player can't afford the car. On success it deducts the price, saves
    /// TotalMoney, marks the car unlocked, saves the unlock string, refreshes the panels and
    /// notifies achievements. Example: 5000 money and a price of 3000 leaves 2000.
    /// </summary>
    public void BuyCarWithMoney()
    {
        if (StaticVariables.totalGameScore >= carCostMoney[StaticVariables.selectedCartoShow - 1])
        {
            StaticVariables.totalGameScore -= carCostMoney[StaticVariables.selectedCartoShow - 1];
            PlayerPrefs.SetInt("TotalMoney", StaticVariables.totalGameScore);
            StaticVariables.unlockedCars[StaticVariables.selectedCartoShow - 1] = 1;
            SetString();
            SetCarDetails(StaticVariables.selectedCartoShow);
            AchivementsManager._manager.OnCarUnlock(StaticVariables.selectedCartoShow);
        }
    }

    public void BuyCarWithGold()
    {
        // The tutorial moves to step 3 whether or not the purchase succeeds.
        if (_garageTuto.tutoShowing)
        {
            _garageTuto.SetTuto(3);
        }
        if (StaticVariables.totalGameGold >= carCostGold[StaticVariables.selectedCartoShow - 1])
        {
            StaticVariables.totalGameGold -= carCostGold[StaticVariables.selectedCartoShow - 1];
            PlayerPrefs.SetInt("TotalGold", StaticVariables.totalGameGold);
            StaticVariables.unlockedCars[StaticVariables.selectedCartoShow - 1] = 1;
            SetString();
            SetCarDetails(StaticVariables.selectedCartoShow);
            AchivementsManager._manager.OnCarUnlock(StaticVariables.selectedCartoShow);
        }
        else
        {
            // Short of gold, this opens the store, though OnStoreClick returns at once while the
            // tutorial shows.
            OnStoreClick();
        }
    }


    /// <summary>
    /// Writes unlockedCars back as five fields, each followed by an underscore, so [1,1,0,0,0]
    /// becomes "1_1_0_0_0_", which CheckUnlocks can read. Any call also marks the garage tutorial
    /// as shown in PlayerPrefs.
    /// </summary>
    public void SetString()
    {
        string _unlocks = string.Empty;
        for (int i = 0; i < 5; i++)
        {
            _unlocks += StaticVariables.unlockedCars[i].ToString() + "_";
        }
        PlayerPrefs.SetString("UnlockedCars", _unlocks);

        if (StaticVariables.garageTutoshown == "false")
        {
            StaticVariables.garageTutoshown = "true";
            PlayerPrefs.SetString("GarageTutorialShown", "true");
        }

    }

    /// <summary>
    /// Opens the store and hands touch input to swipe control; MenuCamera ignores garage taps while
    /// SwipeScript.canControl is true.
    /// </summary>
    public void OnStoreClick()
    {
        if (_garageTuto.tutoShowing) return;
        cameraEffectCanPlay = false;

        Btn_VideoReward.SetActive(false);
        Btn_VideoRewardStore.SetActive(true);

        storePage.CallAllAnims();
        storeClicked = true;
        SwipeScript.canControl = true;
    }

    /// <summary>
    /// Shows the lock overlay for the given theme for two seconds. Further calls for the same theme
    /// are ignored until the Invoke clears its flag and reverses the overlay.
    /// </summary>
    public void SetThemeLock(bool getAway)
    {
        if (getAway)
        {
            if (!lockGetaway)
            {
                lockGetaway = true;
                Invoke("AfterGetAwayLock", 2);
                lockforGetAway.CallStart();
            }
        }
        else
        {
            if (!lockDestruction)
            {
                lockDestruction = true;
                Invoke("AfterDestructionLock", 2);
                lockforDestuction.CallStart();
            }
        }
    }
    void AfterGetAwayLock()
    {
        lockGetaway = false;
        lockforGetAway.Reverse();
    }

    void AfterDestructionLock()
    {
        lockDestruction = false;
        lockforDestuction.Reverse();
    }

    public void SetThemBack()
    {

    }
    /// <summary>
    /// Unlocks the car on show at no cost and refreshes the details for car 2, the only car that
    /// shows the video button.
    /// </summary>
    public void Unloc_5VideoCar()
    {
        StaticVariables.unlockedCars[StaticVariables.selectedCartoShow - 1] = 1;
        SetString();
        SetCarDetails(2);
        AchivementsManager._manager.OnCarUnlock(StaticVariables.selectedCartoShow);
    }
}
