using UnityEngine;

/// <summary>
/// Holds the garage sounds; the AudioSource beside it plays them.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager _manager;

    public AudioClip menuPageSound;
    public AudioClip carSelectionButton;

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
}
