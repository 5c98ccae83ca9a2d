using UnityEngine;

/// <summary>
/// Shows the SOUND button's texture for StaticVariables.soundOff and mutes or unmutes the game.
/// </summary>
public class AudioEffect : MonoBehaviour
{
    public GUITexture soundButton;
    public Texture soundOnTexture;
    public Texture soundOffTexture;

    public void ChangeTexture()
    {
        if (StaticVariables.soundOff)
        {
            soundButton.texture = soundOffTexture;
            AudioListener.volume = 0;
        }
        else
        {
            soundButton.texture = soundOnTexture;
            AudioListener.volume = 1;
        }
    }
}
