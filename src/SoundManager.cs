using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    /// <summary>
    /// Shared by every prop, so one prop sound plays at a time.
    /// </summary>
    public AudioSource propsAudioSource;

    private void Awake()
    {
        Instance = this;
    }
}
