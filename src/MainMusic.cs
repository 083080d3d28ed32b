/*
 * Background music player that survives scene loads. The first instance becomes the persistent
 * one, and any later instance gives it its clip and its playOnAwake choice, then destroys itself.
 * Static Play, Stop and Volume act through delegates bound to the persistent instance's
 * AudioSource, so they throw until the first Awake has run.
 */
using System;
using UnityEngine;

public class MainMusic : MonoBehaviour
{
    AudioSource source;
    public bool playOnAwake;
    private static Action _play, _stop;
    private static Action<float> _setVolume;
    private static MainMusic me;

    void Awake()
    {
        source = GetComponent<AudioSource>();
        if (me != null)
        {
            // Here me is the surviving instance, so the new scene's clip replaces the old one.
            if(me.source.clip != source.clip)
            {
                me.source.clip = source.clip;
            }
            if(playOnAwake)
            {
                // Play and Stop act on the persistent instance's source, not on this one.
                Play();
            }
            else
            {
                Stop();
            }
            Destroy(gameObject);
            return;
        }
        // Keeps the GameObject this component is on alive across scene loads.
        DontDestroyOnLoad(this);
        me = this;
        InitDelegates();
    }

    public static void Play()
    {
        _play();
    }

    public static void Stop()
    {
        _stop();
    }

    public static float Volume
    {
        // The stored setting is the source of truth; the setter writes it first, then applies it
        // to the playing source.
        get { return StaticData.Music; }
        set
        {
            StaticData.Music = value;
            _setVolume(value);
        }
    }

    void InitDelegates()
    {
        _play = delegate ()
        {
            source.Play();
        };
        _stop = delegate ()
        {
            source.Stop();
        };
        _setVolume = delegate (float vol)
        {
            source.volume = vol;
        };
    }
}
