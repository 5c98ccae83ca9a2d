using UnityEngine;

/// <summary>
/// GameScene1: moves the player object forward at _carSpeed, and handles pause and failure.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager _manager;

    public CameraFollow _cameraFollow;
    public float _carSpeed;
    /// <summary>
    /// Index 3 is the crash camera.
    /// </summary>
    public GameObject[] introCam;
    public GameObject _blastParticle;
    public GameObject _tailRenderParent;
    public UIManager _uimanager;
    public GameObject player;
    public gameStatus status;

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
        status = gameStatus.started;
    }

    void Update()
    {
        player.transform.position = player.transform.position + Vector3.forward * _carSpeed * Time.deltaTime;
    }

    public void GameFail()
    {
        status = gameStatus.failed;
        Invoke("ShowFailPage", 0.5f);
    }

    /// <summary>
    /// The rate popup comes with the fail page unless the game is rated or LATER was pressed.
    /// </summary>
    void ShowFailPage()
    {
        _uimanager.failPage.SetActive(true);
        if (StaticVariables.ratePopUpShownAlready != "true" && !StaticVariables.cannotShowRatepopUp)
        {
            _uimanager._ratePopUp.CallStart();
        }
    }

    /// <summary>
    /// Pauses the run, or resumes it when paused; the resume button calls it too.
    /// </summary>
    public void OnGamePause()
    {
        if (status == gameStatus.paused)
        {
            status = gameStatus.started;
            Time.timeScale = 1;
            _uimanager.pausePage.SetActive(false);
        }
        else
        {
            status = gameStatus.paused;
            Time.timeScale = 0;
            _uimanager.pausePage.SetActive(true);
        }
    }
}
