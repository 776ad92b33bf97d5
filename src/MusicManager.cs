using UnityEngine;

/// <summary>
/// Plays the game's music and sound effects. There is no sound device, so each effect is logged and the
/// last one is kept.
/// </summary>
public class MusicManager : MonoBehaviour
{
    private static MusicManager _instance;

    private string _lastSound;

    public static MusicManager GetInstance()
    {
        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }

    public string LastSound
    {
        get { return _lastSound; }
    }

    public void PlayButtonClickSound()
    {
        PlaySound("ButtonClick");
    }

    /// <summary>
    /// The spoken praise for a combo of 2, 3, 4, 5 and 6 or more, as sound effect ids.
    /// </summary>
    public enum Stage_SE_Music
    {
        Stage_SE_Good = 60,
        Stage_SE_greaty = 61,
        Stage_SE_Excellent = 62,
        Stage_SE_Amazing = 63,
        Stage_SE_Cute = 64,
    }

    /// <summary>
    /// Plays sound effect id at volume percent (100 is full) on channel (1 to 4).
    /// </summary>
    public void PlaySE(int id, float volume, int channel)
    {
        PlaySound("SE" + id + " volume " + Mathf.Clamp(volume, 0, 100) + " channel " + channel);
    }

    private void PlaySound(string sound)
    {
        _lastSound = sound;
        Debug.Log("Sound: " + sound);
    }
}
