/*
 * Loading screen that, after 0.1 s, drives a car across the screen over about two seconds and
 * types its label one character at a time. After a three-second minimum it loads the scene named
 * in the static levelname, as soon as that scene is fully streamed. Callers set levelname before
 * loading the scene that holds this component.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour
{
    public static string levelname;

    public GUIText _loadingText;
    bool loadGame = false;
    public GUITexture car;
    public GUITexture roadSkidMark;
    float skidMarkWidth;
    float progress;
    Rect skidMarkInset;
    Rect carInset;
    bool moveCar = false;
    public static float screenWidtForCar;
    // Use this for initialization
    void Start()
    {
        // Time scale is reset to 1 because Invoke delays and WaitForSeconds follow it, so a paused
        // time scale would freeze this screen.
        Time.timeScale = 1;
        screenWidtForCar = Screen.width;
        Invoke("AllowLoad", 3.0f);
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
        carInset = car.pixelInset;
        skidMarkInset.width = 10;
        skidMarkWidth = roadSkidMark.pixelInset.width;
        skidMarkInset = roadSkidMark.pixelInset;
        roadSkidMark.pixelInset = skidMarkInset;
        moveCar = true;
        roadSkidMark.enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (progress < 1)
        {
            // Adding half the frame time brings progress to 1 after two seconds.
            progress += Time.deltaTime / 2.0f;
        }
        else
        {
            progress = 1;
        }
        if (moveCar)
        {
            // X runs from 50 up to two thirds of the screen. On a 1200 px screen: 800 * progress,
            // clamped to 50..800.
            carInset.x = Mathf.Clamp((screenWidtForCar - screenWidtForCar / 3) * progress, 50, screenWidtForCar - screenWidtForCar / 3);
            car.pixelInset = carInset;
            // (progress / 100) * 100 equals progress, so the skid mark grows to its full width
            // along with the car.
            skidMarkInset.width = skidMarkWidth * (progress / 100) * 100;
            roadSkidMark.pixelInset = skidMarkInset;
        }
        if (loadGame)
        {
            // Loading waits for full stream progress, and nothing loads before AllowLoad has run
            // three seconds in.
            if (Application.GetStreamProgressForLevel(levelname) == 1.0f)
            {
                Application.LoadLevel(levelname);
            }
        }
    }

    IEnumerator SetText(string _text)
    {
        string typed = string.Empty;
        for (int i = 0; i < _text.Length; i++)
        {
            typed = typed.Insert(i, _text[i].ToString());
            _loadingText.text = typed;
            yield return new WaitForSeconds(0.2f);
        }
        // Once the label is typed out, it keeps typing "..." over and over, one dot every 0.2 s.
        StartCoroutine("SetText", "...");
    }
}
