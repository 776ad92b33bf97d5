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

    private void PlaySound(string sound)
    {
        _lastSound = sound;
        Debug.Log("Sound: " + sound);
    }
}
