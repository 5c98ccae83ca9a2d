using UnityEngine;

/// <summary>
/// State shared across scenes. Saved values start from the PlayerPrefs keys that the code writes.
/// </summary>
public class StaticVariables
{
    public static int totalGameGold = PlayerPrefs.GetInt("TotalGold", 0);
    public static int totalGameScore = PlayerPrefs.GetInt("TotalMoney", 0);
    public static string garageTutoshown = PlayerPrefs.GetString("GarageTutorialShown", "false");
    public static string ratePopUpShownAlready = PlayerPrefs.GetString("RatePopShown", "false");

    /// <summary>
    /// Read from the key each time, because SetString and OnMissionPlayButton write only the key.
    /// </summary>
    public static string unlockedCarString
    {
        get { return PlayerPrefs.GetString("UnlockedCars", "0_0_0_0_0_"); }
    }

    public static int currentlyUsingCar
    {
        get { return PlayerPrefs.GetInt("CurrentlyUsingCar", 1); }
    }

    public static int stuntLevelStars = PlayerPrefs.GetInt("StuntLevelStars", 0);
    public static int destroyLevelStars = PlayerPrefs.GetInt("DestroyLevelStars", 0);
    public static int getAwayStars = PlayerPrefs.GetInt("GetAwayStars", 0);
    public static string unlockedStarsTheme1String = PlayerPrefs.GetString("UnlockedStarsTheme1", "0_0_0_0_0_");
    public static string unlockedStarsTheme2String = PlayerPrefs.GetString("UnlockedStarsTheme2", "0_0_0_0_0_");
    public static string unlockedStarsTheme3String = PlayerPrefs.GetString("UnlockedStarsTheme3", "0_0_0_0_0_");

    public static int[] unlockedCars;
    public static int[] unlockedStarsTheme1;
    public static int[] unlockedStarsTheme2;
    public static int[] unlockedStarsTheme3;

    /// <summary>
    /// Only a paid purchase could make these "true".
    /// </summary>
    public static string unlockedAllCars = "false";
    public static string unlockedAllLevels = "false";

    public static int selectedCartoShow = 1;
    public static int selectedThemeNumber = 1;
    public static int selectedLevelNumber = 1;
    public static int tempSelectedLevel = 1;
    public static int tempSelectedTheme = 1;
    public static bool reloadClicked;

    public static int garageLoadedNumber;
    public static int levelSelctionLoadedNumber;

    /// <summary>
    /// The garage popups stop MenuCamera through its popupShowing.
    /// </summary>
    public static bool garagePopupShowing
    {
        get { return MenuCamera.popupShowing; }
        set { MenuCamera.popupShowing = value; }
    }

    public static bool soundOff;
    public static bool cannotShowRatepopUp;
}
