// Stand-in for the achievements service, which is not rebuilt here: it prints what would be
// reported.
using UnityEngine;

public class AchivementsManager : MonoBehaviour
{
    public static AchivementsManager _manager;

    void OnEnable()
    {
        if (_manager == null)
        {
            _manager = this;
        }
    }

    public void OnCarUnlock(int car)
    {
        Debug.Log("Achievements: car " + car + "'s unlock would be reported");
    }
}
