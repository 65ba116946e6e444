/*
 * Base for objects that score objectives. Type tells CatController or a subclass which objective
 * this is, and canGetPoints is cleared once it has scored. The audio helpers share SoundManager's
 * props audio source.
 */
using UnityEngine;

public class CollectPoints : MonoBehaviour
{
    [SerializeField] protected ObjectiveType m_TriggerType;
    [SerializeField] protected AudioClip m_AudioClip;

    public bool canGetPoints;

    public ObjectiveType Type { get { return m_TriggerType; } }

    public void PlayOneShotAudio()
    {
        // One-shot sounds are skipped while the shared source is busy, including while a loop is
        // playing.
        if (m_AudioClip != null && !SoundManager.Instance.propsAudioSource.isPlaying)
        {
            SoundManager.Instance.propsAudioSource.PlayOneShot(m_AudioClip);
        }
    }

    public void PlayLoopAudio()
    {
        if (m_AudioClip != null)
        {
            // The loop replaces whatever clip the shared source held; StopLoopAudio stops the
            // source no matter which object started it.
            SoundManager.Instance.propsAudioSource.loop = true;
            SoundManager.Instance.propsAudioSource.clip = m_AudioClip;
            SoundManager.Instance.propsAudioSource.Play();
        }
    }

    public void StopLoopAudio()
    {
        SoundManager.Instance.propsAudioSource.loop = false;
        SoundManager.Instance.propsAudioSource.Stop();
    }
}
