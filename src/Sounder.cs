/*
 * Singleton sound-effect player that survives scene loads. It keeps a fixed pool of child
 * AudioSources. Play picks the first idle source, or a random busy one when all are in use, and
 * the static members act through the single surviving instance.
 */
using UnityEngine;

public class Sounder : MonoBehaviour
{
    public int SourcesCount = 5;
    private static Sounder _current;
    AudioSource[] sources;

    public void Awake()
    {
        Sounder current = GetComponent<Sounder>();

        if (_current != null)
        {
            if (current != _current)
            {
                // A duplicate destroys its whole GameObject, so the first Sounder keeps its pool.
                Destroy(gameObject);
            }
        }
        else
        {
            _current = current;
            DontDestroyOnLoad(_current);
        }
    }

    void Start()
    {
        Refresh();
    }

    /// <summary>
    /// Also callable from the inspector's context menu; DestroyImmediate lets it rebuild outside
    /// play mode.
    /// </summary>
    [ContextMenu("Refresh")]
    public void Refresh()
    {
        // Rebuilds only when the child count differs from SourcesCount. Otherwise the existing
        // children's sources are reused.
        if (transform.childCount != SourcesCount)
        {
            // Removes every child, whatever components it has, from the last index down.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                DestroyImmediate(transform.GetChild(i).gameObject);
            }

            sources = new AudioSource[SourcesCount];
            for (int i = 0; i < SourcesCount; i++)
            {
                GameObject go = new GameObject("Source" + (i + 1).ToString());
                go.transform.parent = transform;
                go.transform.localPosition = Vector3.zero;
                sources[i] = go.AddComponent<AudioSource>();
                sources[i].playOnAwake = false;
                sources[i].loop = false;
            }
        }
        else
        {
            sources = GetComponentsInChildren<AudioSource>();
        }
    }

    /// <summary>
    /// Any exception is swallowed, including a missing singleton or an unknown clip name, so a
    /// failed play is silent.
    /// </summary>
    public static void Play(string name)
    {
        try
        {
            _current.Play(name, StaticData.Sound);
        }
        catch
        {
        }
    }

    public static float Volume
    {
        set
        {
            // Throws if no Sounder has woken.
            foreach (var a in _current.sources)
            {
                a.volume = value;
            }
        }
    }

    public static void Stop()
    {
        _current.StopAll();
    }

    public void Play(string name, float volume)
    {
        
        AudioClip sound = StaticData.Audio[name];
        for(int i = 0; i < sources.Length; i++)
        {
            if (!sources[i].isPlaying)
            {
                sources[i].clip = sound;
                sources[i].volume = volume;
                sources[i].Play();
                return;
            }
        }

        // With every source busy, a random one is taken over, cutting off the clip it was playing.
        AudioSource asrc = sources[Random.Range(0, SourcesCount)];
        asrc.clip = sound;
        asrc.volume = volume;
        asrc.Play();
    }

    public void StopAll()
    {
        // Does nothing before Refresh has built the pool.
        if (sources != null)
            foreach (var o in sources)
            {
                if (o.isPlaying)
                {
                    o.Stop();
                }
            }
    }

    /// <summary>
    /// Matches by clip, so any source playing that named clip counts.
    /// </summary>
    public bool IsPlaying(string name)
    {
        AudioClip clip = StaticData.Audio[name];
        foreach (var source in sources)
        {
            if (source.clip == clip && source.isPlaying)
                return true;
        }
        return false;
    }

    public void PlayButtonSound()
    {
        Play("BtnDown");
    }
}
