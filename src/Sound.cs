/*
 * Inspector-editable sound entry; AudioManager finds it by name and fills source.
 */
using UnityEngine.Audio;
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;

    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume = 0.75f;

    public bool loop;

    public AudioSource source;
}
