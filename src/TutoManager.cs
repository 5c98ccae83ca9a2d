using UnityEngine;

/// <summary>
/// The run's tutorial: the car's tuto flags hold the other moves until the matching move ends it.
/// </summary>
public class TutoManager : MonoBehaviour
{
    public static TutoManager _tutoManager;

    public GameObject tutoHint;

    void OnEnable()
    {
        if (_tutoManager == null)
        {
            _tutoManager = this;
        }
    }

    void OnDisable()
    {
        if (_tutoManager != null)
        {
            _tutoManager = null;
        }
    }

    public void SetTutoOff()
    {
        CarController._carControl.tutoLeftisPlaying = false;
        CarController._carControl.tutoRightisPlaying = false;
        CarController._carControl.tutoJumpisPlaying = false;
        tutoHint.SetActive(false);
    }
}
