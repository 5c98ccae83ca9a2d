using UnityEngine;

/// <summary>
/// The pages and popups of a run. The intro holds time still until OKINTRO.
/// </summary>
public class UIManager : MonoBehaviour
{
    public GameObject exitPopup;
    public GameObject uiIntro;
    public GameObject failPage;
    public GameObject pausePage;
    public MoveUIBase _ratePopUp;
    public MoveUIBase storePage;

    void Start()
    {
        uiIntro.SetActive(true);
        Time.timeScale = 0;
    }

    public void SetStore(bool show)
    {
        if (show)
        {
            storePage.CallStart();
        }
        else
        {
            storePage.Reverse();
        }
    }
}
