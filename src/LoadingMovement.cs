using UnityEngine;
using System.Collections;

/// <summary>
/// Same car and skid-mark animation as Loading, but it never loads a scene.
/// </summary>
public class LoadingMovement : MonoBehaviour
{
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
        // Resets time scale so deltaTime and the Invoke timers run even if the previous scene
        // paused the game.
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
        // Progress goes from 0 to 1 over 2 seconds, then stays at 1.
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
            // Car x is clamped between 50 px and two thirds of the screen width.
            _new1.x = Mathf.Clamp((screenWidtForCar - screenWidtForCar / 3) * tempVal, 50, screenWidtForCar - screenWidtForCar / 3);
            car.pixelInset = _new1;
            _new.width = roadVal * (tempVal / 100) * 100;
            roadSkidMark.pixelInset = _new;
        }
    }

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
