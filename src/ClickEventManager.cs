/*
 * Turns the name of a tapped GUI element into an action through the static CheckGUIClick, which
 * the menu, garage and gameplay screens all use. While the garage popup flag is set, only the
 * three popup names are handled and every other name is ignored. Otherwise one switch dispatches
 * to the screen controller singleton the name belongs to. Most navigation cases first set
 * clickedNow and call AfterClick on the GUIClickEvent that Start finds by object name. Scene
 * changes go through the Loading scene, with Loading.levelname naming the destination.
 */
using UnityEngine;
using System;

public class ClickEventManager : MonoBehaviour
{
    /// <summary>
    /// Set in Start; the cases that use it need Start to have run first.
    /// </summary>
    private static GUIClickEvent _events;

    void Start()
    {
        _events = GameObject.Find("GUIClickEvents").GetComponent<GUIClickEvent>();
    }

    public static void CheckGUIClick(string clickedGUI)
    {
        // Null names are dropped before they are logged.
        if (clickedGUI == null)
        {
            return;
        }
        Debug.Log(clickedGUI);
        // Popup mode returns after its own switch, so buttons behind the popup do nothing while it
        // shows.
        if (StaticVariables.garagePopupShowing)
        {
            switch (clickedGUI)
            {
                // Each popup button closes the same way. The flag is cleared, both popups and the
                // mask play in reverse, and the first animation parent restarts.
                case ("ClosePopUp"):
                    StaticVariables.garagePopupShowing = false;
                    GarageUIController._garageUi.unlockAllCarsPopup.Reverse();
                    GarageUIController._garageUi.mask.Reverse();
                    GarageUIController._garageUi.unlockAllLevelsPopup.Reverse();
                    GarageUIController._garageUi._animationParents[0].CallStart();
                    break;

                case ("unlockAllCarsPopUp"):
                    // The purchase request is sent first, and the popup closes in the same call.
                    GoogleIAB.purchaseProduct("com.example.highspeedracer2016.unlockallcars");
                    StaticVariables.garagePopupShowing = false;
                    GarageUIController._garageUi.unlockAllCarsPopup.Reverse();
                    GarageUIController._garageUi.unlockAllLevelsPopup.Reverse();
                    GarageUIController._garageUi.mask.Reverse();
                    GarageUIController._garageUi._animationParents[0].CallStart();
                    break;

                case ("unlockAllLevelsPopUp"):
                    GoogleIAB.purchaseProduct("com.example.highspeedracer2016.unlockalllevels");
                    StaticVariables.garagePopupShowing = false;
                    GarageUIController._garageUi.unlockAllCarsPopup.Reverse();
                    GarageUIController._garageUi.unlockAllLevelsPopup.Reverse();
                    GarageUIController._garageUi.mask.Reverse();
                    GarageUIController._garageUi._animationParents[0].CallStart();
                    break;

            }

            return;
        }

        switch (clickedGUI)
        {
		// Matched, but tapping it has no effect here.
		case ("Start"):

			
			break;

		// menu, MenuPlay and next all go to the Garage by way of the Loading scene.
		case ("menu"):
			_events.clickedNow = true;
			_events.AfterClick();
			Loading.levelname = "Garage";
			Application.LoadLevel ("Loading");
			break;

		case ("MenuPlay"):
			_events.clickedNow = true;
			_events.AfterClick();
			Loading.levelname = "Garage";
			Application.LoadLevel ("Loading");
			break;


	   case ("settings"):
		{
			_events.clickedNow = true;
			_events.AfterClick();
			MenuManager._manager.OnSettingsClick();
		}
		    break;

		case ("SettingsHome"):
            _events.clickedNow = true;
            _events.AfterClick();
		MenuManager._manager.OnSettingsHomeClick ();
			break;
        case ("Restart"):
            {
                // Loads build index 0 directly, without the Loading scene.
                Application.LoadLevel(0);
            }
            break;

        case ("CarSelectionPlay"):
            {
                _events.clickedNow = true;
                _events.AfterClick();

                GarageUIController._garageUi.OnCarSelectionPlay();
            }
            break;

        case ("MissionBack"):
            _events.clickedNow = true;
            _events.AfterClick();
            GarageUIController._garageUi.OnMissionBack();
            break;
        case ("StoreBack"):
            _events.clickedNow = true;
            _events.AfterClick();
            MenuManager._manager.OnStoreBack();
            break;

        // Theme numbers are 1 for StuntRun, 2 for GetAway and 3 for Destruction.
        // selectedThemeNumber must be set before ThemeSelection runs.
        case ("StuntRun"):
            _events.clickedNow = true;
            _events.AfterClick();
            StaticVariables.selectedThemeNumber = 1;
            GarageUIController._garageUi.ThemeSelection();
            break;

        case ("GetAway"):
            _events.clickedNow = true;
            _events.AfterClick();

            // Opens when the three star totals add to 10 or more, for example 4 + 3 + 3 = 10, or
            // when unlockedAllLevels holds the string "true". Otherwise SetThemeLock gets true.
            int starsForGetAway = StaticVariables.stuntLevelStars + StaticVariables.destroyLevelStars + StaticVariables.getAwayStars;
            if (StaticVariables.unlockedAllLevels == "true" || starsForGetAway >= 10)
            {
                StaticVariables.selectedThemeNumber = 2;
                GarageUIController._garageUi.ThemeSelection();
            }
            else
            {
                GarageUIController._garageUi.SetThemeLock(true);
            }

            break;

        case ("Destruction"):
            // Needs more than 20 stars in total, so 20 stays locked and 21 opens it. The lock call
            // passes false here.
            int starsForDestruction = StaticVariables.stuntLevelStars + StaticVariables.destroyLevelStars + StaticVariables.getAwayStars;
            _events.clickedNow = true;
            _events.AfterClick();

            if (StaticVariables.unlockedAllLevels == "true" || starsForDestruction > 20)
            {
                StaticVariables.selectedThemeNumber = 3;
                GarageUIController._garageUi.ThemeSelection();

            }
            else
            {
                GarageUIController._garageUi.SetThemeLock(false);

            }
            break;

        case ("NextMission"):
            _events.clickedNow = true;
            _events.AfterClick();
            GarageUIController._garageUi.NextMission();
            break;

        case ("PrevMission"):
            _events.clickedNow = true;
            _events.AfterClick();
            GarageUIController._garageUi.PrevMission();
            break;

        case ("MissionPlay"):
            _events.clickedNow = true;
            _events.AfterClick();
            GarageUIController._garageUi.OnMissionPlayButton();
            break;


	case("next"):
	{
		_events.clickedNow = true;
		_events.AfterClick();
		Loading.levelname = "Garage";
		Application.LoadLevel ("Loading");
	}
		break;

        case ("OutStore"):
            _events.clickedNow = true;
            _events.AfterClick();
            MenuManager._manager.OnStoreClick();
            break;

        case ("SOUND"):
            // Flips the sound flag and has the object named AudioEffect run ChangeTexture through
            // SendMessage.
            StaticVariables.soundOff = !StaticVariables.soundOff;
            GameObject.Find("AudioEffect").SendMessage("ChangeTexture");
            break;

        // Car purchases with in-game currency skip the click feedback that navigation buttons use.
        case ("BuyCash"):
            GarageUIController._garageUi.BuyCarWithMoney();
            break;

        case ("BuyGold"):
            GarageUIController._garageUi.BuyCarWithGold();
            break;

        case ("GarageOutStore"):
            _events.clickedNow = true;
            _events.AfterClick();
            GarageUIController._garageUi.OnStoreClick();
            break;

        case ("resume"):
            GameManager._manager.OnGamePause();
            break;

        // Home goes to the Menu through the Loading scene, without click feedback.
        case ("Home"):
            Loading.levelname = "Menu";
            Application.LoadLevel("Loading");
            break;

        case ("retry"):
            // The current level and theme are copied into the temp statics, and reloadClicked is
            // set, before the Garage loads; static fields keep these across the scene change.
            StaticVariables.reloadClicked = true;
            StaticVariables.tempSelectedLevel = StaticVariables.selectedLevelNumber;
            StaticVariables.tempSelectedTheme = StaticVariables.selectedThemeNumber;

            Loading.levelname = "Garage";
            Application.LoadLevel("Loading");
            break;

        case ("CarBack"):
            _events.clickedNow = true;
            _events.AfterClick();
            GarageUIController._garageUi.SetCarBackward();
            break;
        case ("CarFront"):
            _events.clickedNow = true;
            _events.AfterClick();
            GarageUIController._garageUi.SetCarForward();
            break;
        // Opening and closing the store during gameplay both go through the UI manager's SetStore.
        case ("GarageOutStorePlayArea"):
            _events.clickedNow = true;
            _events.AfterClick();
            GameManager._manager._uimanager.SetStore(true);
            break;
        case ("PlayAreaBack"):
            _events.clickedNow = true;
            _events.AfterClick();
            GameManager._manager._uimanager.SetStore(false);
            break;
        // CARn steps the carousel only when car n is next to the one shown: backward when
        // selectedCartoShow is n + 1, forward when it is n - 1. With car 3 shown, CAR2 steps back,
        // CAR4 steps forward, and CAR1 or CAR5 does nothing. CAR1 can only step back and CAR5 can
        // only step forward.
        case ("CAR1"):
            if (StaticVariables.selectedCartoShow - 1 == 1)
            {
                GarageUIController._garageUi.SetCarBackward();
            }
            break;
        case ("CAR2"):
            if (StaticVariables.selectedCartoShow - 1 == 2)
            {
                GarageUIController._garageUi.SetCarBackward();
            }
            if (StaticVariables.selectedCartoShow + 1 == 2)
            {
                GarageUIController._garageUi.SetCarForward();
            }
            break;
        case ("CAR3"):
            if (StaticVariables.selectedCartoShow - 1 == 3)
            {
                GarageUIController._garageUi.SetCarBackward();
            }
            if (StaticVariables.selectedCartoShow + 1 == 3)
            {
                GarageUIController._garageUi.SetCarForward();
            }
            break;
        case ("CAR4"):
            if (StaticVariables.selectedCartoShow - 1 == 4)
            {
                GarageUIController._garageUi.SetCarBackward();
            }
            if (StaticVariables.selectedCartoShow + 1 == 4)
            {
                GarageUIController._garageUi.SetCarForward();
            }
            break;
        case ("CAR5"):
            if (StaticVariables.selectedCartoShow + 1 == 5)
            {
                GarageUIController._garageUi.SetCarForward();
            }
            break;

        case ("credit"):
            _events.clickedNow = true;
            _events.AfterClick();
            MenuManager._manager.OnCreditClick();
            break;

        case ("infoBack"):
            _events.clickedNow = true;
            _events.AfterClick();
            MenuManager._manager.OnCreditBackClick();
            break;

        // Chooses by which controller singleton exists, checking the menu first, then the garage,
        // then gameplay. In the menu, an enabled infoBackButton routes to OnCreditBackClick,
        // otherwise OnStoreBack.
        case ("BackFromOutSide"):
            if (MenuManager._manager != null)
            {
                if (MenuManager._manager.infoBackButton.enabled)
                {
                    _events.clickedNow = true;
                    _events.AfterClick();
                    MenuManager._manager.OnCreditBackClick();
                }
                else
                {
                    _events.clickedNow = true;
                    _events.AfterClick();
                    MenuManager._manager.OnStoreBack();
                }
            }
            else if (GarageUIController._garageUi != null)
            {
                _events.clickedNow = true;
                _events.AfterClick();

                GarageUIController._garageUi.OnMissionBack();
            }
            else if (GameManager._manager != null)
            {
                Debug.Log("CAlledHere");
                // Gameplay pauses with timeScale 0 while the exit popup shows. YESQUIT and NOQUIT
                // both hide it and set timeScale back to 1.
                Time.timeScale = 0;
                GameManager._manager._uimanager.exitPopup.SetActive(true);
            }
            break;

        case ("YESQUIT"):
            GameManager._manager._uimanager.exitPopup.SetActive(false);
            Time.timeScale = 1;
            // GameFail runs only after time has been restored.
            GameManager._manager.GameFail();
            break;

        case ("NOQUIT"):
            GameManager._manager._uimanager.exitPopup.SetActive(false);
            Time.timeScale = 1;
            break;

        case("promo code"):
        {
            BtnAct_AdsRelated.myScript.Call_Promo();
        }
            break;

        // BUY 0 to BUY 5 each request one store product by its id.
        case ("BUY 0"):
            GoogleIAB.purchaseProduct("com.example.highspeedracer2016.noads");
            break;

        case ("BUY 1"):
            GoogleIAB.purchaseProduct("com.example.highspeedracer2016.minipack");
            break;

        case ("BUY 2"):
            GoogleIAB.purchaseProduct("com.example.highspeedracer2016.boosterpack");
            break;

        case ("BUY 3"):
            GoogleIAB.purchaseProduct("com.example.highspeedracer2016.propack");
            break;

        case ("BUY 4"):
            GoogleIAB.purchaseProduct("com.example.highspeedracer2016.superpack");
            break;

        case ("BUY 5"):
            GoogleIAB.purchaseProduct("com.example.highspeedracer2016.megapack");
            break;

        case ("unlockAllCars"):
            GoogleIAB.purchaseProduct("com.example.highspeedracer2016.unlockallcars");
            break;

        case ("unlockAllLevels"):
            GoogleIAB.purchaseProduct("com.example.highspeedracer2016.unlockalllevels");
            break;

        case ("G SIGN"):
		    {
			MonoBehaviour.print ("Sign in Button pressed");
			BtnAct_AdsRelated.myScript.Call_Authenticate ();
			}
		break;

        case ("leader board"):
		    {
				MonoBehaviour.print ("Sign in Button Leaderboards");
			BtnAct_AdsRelated.myScript.Call_LbShow ();
			}

            break;

        case ("achievment"):
		    {
				MonoBehaviour.print ("Sign in Button Acchivements");
			BtnAct_AdsRelated.myScript.Call_AchShow ();
			}
            break;
        case ("more games"):
            {
                BtnAct_AdsRelated.myScript.Call_MoreGames();
            }
            break;
        case ("shareBtn"):
            BtnAct_AdsRelated.myScript.Call_FbShare();
            break;

        case ("RATE"):
		        {
				// The rating is recorded in PlayerPrefs, which persists it, and in the static copy
				// before the store page opens.
				PlayerPrefs.SetString ("RatePopShown", "true");
				StaticVariables.ratePopUpShownAlready = "true";
		        Application.OpenURL ("market://details?id=com.example.highspeedracer2016");
                   GameManager._manager._uimanager._ratePopUp.Reverse();
                   
            }
            break;
        case ("CANCEL"):
            GameManager._manager._uimanager._ratePopUp.Reverse();
            
            break;
        // LATER also sets cannotShowRatepopUp, whereas CANCEL only closes the popup.
        case ("LATER"):
            StaticVariables.cannotShowRatepopUp = true;
            GameManager._manager._uimanager._ratePopUp.Reverse();
            
            break;
        // Same as RATE, except it hides the menu's rate object instead of reversing the gameplay
        // popup.
        case ("Menu_Rate"):
		    {
				PlayerPrefs.SetString ("RatePopShown", "true");
				StaticVariables.ratePopUpShownAlready = "true";
		        Application.OpenURL ("market://details?id=com.example.highspeedracer2016");
                MenuManager._manager.Menu_Rate.SetActive(false);
            }
            break;
        case ("Menu_Rate_Cancel"):
            MenuManager._manager.Menu_Rate.SetActive(false);

            break;
        case ("OKINTRO"):
            {
                // Normal time is restored before the intro is hidden.
                Time.timeScale = 1;
                GameManager._manager._uimanager.uiIntro.SetActive(false);
            }
            break;
        }
    }
}
