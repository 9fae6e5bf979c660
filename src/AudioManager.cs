/*
 * Plays the eat sound through one audio source; Link points to the last woken instance.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource Source;
    public AudioClip EatSound;

    public static AudioManager Link { get; private set; }

    void Awake()
    {
        Link = this;
    }

    public void playEatSound()
    {
        Source.PlayOneShot(EatSound);
    }
}
