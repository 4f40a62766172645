/*
 * Keeps one AudioManager alive across scene loads and gives each configured Sound its own
 * AudioSource on this object. It plays sounds by name after a delay, and Start schedules the intro
 * at once and the looping theme 66.977 seconds later.
 */
using System;
using UnityEngine.Audio;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;
    public Sound[] sounds;

    void Awake()
    {
        // A later copy destroys its own object, so the first instance stays the persistent one.
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        foreach( Sound s in sounds )
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.loop = s.loop;
        }
    }

    void Start()
    {
        Play("ThemeIntro", 0f);
        Play("ThemeLoop", 66.977f);
    }

    public void Play ( string sound, float timeDelayed)
    {
        Sound s = Array.Find(sounds, item => item.name == sound);
        if( s == null )
        {
            Debug.LogWarning("Sound: " + sound + " not found!");
            return;
        }

        s.source.volume = s.volume;
        s.source.pitch = 1f;
        s.source.PlayDelayed(timeDelayed);
    }
}
