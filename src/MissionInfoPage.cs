using UnityEngine;

/// <summary>
/// Mission info: one page per mission of the selected theme, numbered 0 to 4, with the stars saved
/// for it.
/// </summary>
public class MissionInfoPage : MonoBehaviour
{
    public int number;
    public GUIText missionNumber;
    public GUIText missionStars;

    public void OnStartGo()
    {
        number = 0;
        ShowPage();
    }

    public void NextPage()
    {
        if (number < 4)
        {
            number++;
        }
        ShowPage();
    }

    public void PrevPage()
    {
        if (number > 0)
        {
            number--;
        }
        ShowPage();
    }

    void ShowPage()
    {
        int[] stars = StaticVariables.unlockedStarsTheme1;
        if (StaticVariables.selectedThemeNumber == 2)
        {
            stars = StaticVariables.unlockedStarsTheme2;
        }
        else if (StaticVariables.selectedThemeNumber == 3)
        {
            stars = StaticVariables.unlockedStarsTheme3;
        }
        missionNumber.text = (number + 1).ToString();
        missionStars.text = stars[number] + "/3";
    }
}
