/*
 * Wraps this object's AudioSource for background music: Awake publishes the instance in
 * SharedManager and caches the AudioSource, so isMute and PlayBackgroundSequence work only after
 * Awake has run.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager SharedManager;

    public AudioClip[] backgroundSequences;

    AudioSource audioSource;

    public bool isMute
    {
        get { return audioSource.mute; }
        set { audioSource.mute = value; }
    }

    void Awake()
    {
        SharedManager = this;
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Plays the background music of that name, looping.
    /// </summary>
    public void PlayBackgroundSequence(string name)
    {
        // A name that matches no clip leaves clip null.
        audioSource.clip = System.Array.Find(backgroundSequences, c => c.name == name);
        audioSource.loop = true;
        audioSource.Play();
    }
}
