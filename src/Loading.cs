using UnityEngine;
using System.Collections;

/// <summary>
/// Loading scene: the car crosses the screen in about 2 s. The scene named in levelname loads once
/// at least 3 s have passed and it is fully streamed.
/// </summary>
public class Loading : MonoBehaviour
{
    /// <summary>
    /// Set by the caller before it loads the Loading scene.
    /// </summary>
    public static string levelname;

    public GUIText _loadingText;
    bool loadGame = false;
    public GUITexture car;
    public GUITexture roadSkidMark;
    float roadVal;
    float tempVal;
    Rect _new;
    Rect _new1;
    bool moveCar = false;
    public static float screenWidtForCar;
    // Use this for initialization
    void Start()
    {
        // Resets time scale in case a paused scene left it at 0, which would stall deltaTime and
        // the Invoke timers.
        Time.timeScale = 1;
        screenWidtForCar = Screen.width;
        Invoke("AllowLoad", 3.0f);
        // Reads the GUITexture insets 0.1 s after start rather than in Start.
        Invoke("StartMovingCar", 0.1f);
        StartCoroutine("SetText", _loadingText.text);

        AdsManager.HideGPlusBtn();
    }

    void AllowLoad()
    {
        loadGame = true;
    }

    void StartMovingCar()
    {
        _new1 = car.pixelInset;
        _new.width = 10;
        roadVal = roadSkidMark.pixelInset.width;
        _new = roadSkidMark.pixelInset;
        roadSkidMark.pixelInset = _new;
        moveCar = true;
        roadSkidMark.enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Progress goes from 0 to 1 over 2 seconds, then holds at 1.
        if (tempVal < 1)
        {
            tempVal += Time.deltaTime / 2.0f;
        }
        else
        {
            tempVal = 1;
        }
        if (moveCar)
        {
            // X runs from 50 up to two thirds of the screen. On a 1200 px screen: 800 * tempVal,
            // clamped to 50..800.
            _new1.x = Mathf.Clamp((screenWidtForCar - screenWidtForCar / 3) * tempVal, 50, screenWidtForCar - screenWidtForCar / 3);
            car.pixelInset = _new1;
            // (tempVal / 100) * 100 equals tempVal, so the skid mark grows to its full width along
            // with the car.
            _new.width = roadVal * (tempVal / 100) * 100;
            roadSkidMark.pixelInset = _new;
        }
        if (loadGame)
        {
            if (Application.GetStreamProgressForLevel(levelname) == 1.0f)
            {
                Application.LoadLevel(levelname);
            }
        }
    }

    /// <summary>
    /// Types the text one letter every 0.2 s, then restarts with "..." indefinitely.
    /// </summary>
    IEnumerator SetText(string _text)
    {
        string temp = string.Empty;
        for (int i = 0; i < _text.Length; i++)
        {
            temp = temp.Insert(i, _text[i].ToString());
            _loadingText.text = temp;
            yield return new WaitForSeconds(0.2f);
        }
        StartCoroutine("SetText", "...");
    }
}
