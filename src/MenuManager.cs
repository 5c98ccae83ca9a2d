using UnityEngine;

/// <summary>
/// Menu scene: shows and hides the settings, store and credits pages, and the rate popup until the
/// game is rated.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public static MenuManager _manager;

    public MoveUIBase settingsPage;
    public MoveUIBase storePage;
    public MoveUIBase creditsPage;
    public GUITexture infoBackButton;
    public GameObject Menu_Rate;

    void OnEnable()
    {
        if (_manager == null)
        {
            _manager = this;
        }
    }

    void OnDisable()
    {
        if (_manager != null)
        {
            _manager = null;
        }
    }

    void Start()
    {
        infoBackButton.enabled = false;
        Menu_Rate.SetActive(StaticVariables.ratePopUpShownAlready != "true");
    }

    public void OnSettingsClick()
    {
        settingsPage.CallStart();
    }

    public void OnSettingsHomeClick()
    {
        settingsPage.Reverse();
    }

    public void OnStoreClick()
    {
        storePage.CallStart();
    }

    public void OnStoreBack()
    {
        storePage.Reverse();
    }

    /// <summary>
    /// infoBackButton is enabled only while the credits show; BackFromOutSide reads it.
    /// </summary>
    public void OnCreditClick()
    {
        creditsPage.CallStart();
        infoBackButton.enabled = true;
    }

    public void OnCreditBackClick()
    {
        creditsPage.Reverse();
        infoBackButton.enabled = false;
    }
}
