using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Shared assets and settings: prefabs from Resources/Prefab, the item templates, the sound clips and the volumes.
/// </summary>
public static class StaticData
{
    public static float Music = 1;
    public static float Sound = 1;

    public static GameObject LoadPrefab(string name)
    {
        return Resources.Load<GameObject>("Prefab/" + name);
    }

    /// <summary>
    /// The templates held by the BackpackObjects prefab, one per tag in the order of Tags.
    /// </summary>
    public static List<BackpackObject> Backpackobjects
    {
        get { return LoadPrefab("BackpackObjects").GetComponent<BackpackObjects>().backPackObjects; }
    }

    /// <summary>
    /// The clips in Resources/Sounds by name.
    /// </summary>
    public static Dictionary<string, AudioClip> Audio
    {
        get { return Resources.LoadAll<AudioClip>("Sounds").ToDictionary(x => x.name); }
    }
}
