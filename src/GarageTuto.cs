using UnityEngine;

/// <summary>
/// The garage tutorial, shown while the tutorial is not yet done. tutoShowing is set in Awake,
/// because GarageUIController.Start reads it.
/// </summary>
public class GarageTuto : MonoBehaviour
{
    public bool tutoShowing;
    public GameObject[] tutoSteps;

    void Awake()
    {
        tutoShowing = StaticVariables.garageTutoshown == "false";
    }

    void Start()
    {
        // Step 0 hides every hint.
        SetTuto(tutoShowing ? 1 : 0);
    }

    /// <summary>
    /// Steps are numbered from 1; only that step's hint shows.
    /// </summary>
    public void SetTuto(int step)
    {
        for (int i = 0; i < tutoSteps.Length; i++)
        {
            tutoSteps[i].SetActive(i == step - 1);
        }
    }
}
