/*
 * Keeps one background music object alive across scene loads. A later copy starts playing, then
 * destroys itself because instance is already set.
 */
using UnityEngine;

public class SoundBack : MonoBehaviour
{
    public AudioSource BackAudioSource;
    public static SoundBack instance;
    private void Awake()
    {
        BackAudioSource.Play();
        DontDestroyOnLoad(gameObject);
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
