/*
 * Plays the loading-screen animation without loading a scene. After 0.1 s the car slides to two
 * thirds of the screen width over about two seconds while the skid mark widens with it, and the
 * label is typed one character per 0.2 s before "..." repeats.
 */
using UnityEngine;
using System.Collections;

public class LoadingMovement : MonoBehaviour
{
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
        // Invoke and WaitForSeconds follow the time scale, so it is reset to keep the animation
        // running.
        Time.timeScale = 1;
        screenWidtForCar = Screen.width;
        Invoke("AllowLoad", 3.0f);
        Invoke("StartMovingCar", 0.1f);
        StartCoroutine("SetText", _loadingText.text);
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
            progress += Time.deltaTime / 2.0f;
        }
        else
        {
            progress = 1;
        }
        if (moveCar)
        {
            // On a 900 px wide screen the car ends at x 600, and it is held at 50 until progress
            // passes 50/600.
            carInset.x = Mathf.Clamp((screenWidtForCar - screenWidtForCar / 3) * progress, 50, screenWidtForCar - screenWidtForCar / 3);
            car.pixelInset = carInset;
            skidMarkInset.width = skidMarkWidth * (progress / 100) * 100;
            roadSkidMark.pixelInset = skidMarkInset;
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
        // Restarts with "..." so the dots keep retyping for as long as this object lives.
        StartCoroutine("SetText", "...");
    }
}
