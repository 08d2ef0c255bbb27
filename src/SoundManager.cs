/*
 * Defines named sounds and plays or stops them by name. Awake gives each Sound its own AudioSource
 * with its clip, volume, pitch and loop, so the sources exist before any Play call, including
 * InGameMusic in Start.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    [Range(0f, 1f)]
    public float volume;
    [Range(.1f, 3f)]
    public float pitch;
    public bool loop;

    [HideInInspector]
    public AudioSource sourse;
}
public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;
    // Start is called before the first frame update
    void Start()
    {
        Play("InGameMusic");
    }
    void Awake()
    {
        foreach (Sound s in sounds)
        {
            s.sourse = gameObject.AddComponent<AudioSource>();
            s.sourse.clip = s.clip;
            s.sourse.volume = s.volume;
            s.sourse.pitch = s.pitch;
            s.sourse.loop = s.loop;

        }
    }
    public void Play(string name)
    {
        // Array.Find returns the first sound with this name, so duplicate names use the first one,
        // and an unknown name is ignored.
        Sound s = Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            return;
        }
        s.sourse.Play();
    }
    public void Stop(string name)
    {
        Sound s = Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            return;
        }
        s.sourse.Stop();
    }
    // Update is called once per frame
    void Update()
    {}
}
