/*
 * ScriptableObject asset holding localized strings: one entry per language, each with a list of
 * values. Strings are looked up by index within the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationData : ScriptableObject
{
    [System.Serializable()]
    public class LocalizationLanguage
    {
        public Languages lang;
        public List<string> values;

        public LocalizationLanguage()
        {
            values = new List<string>();
        }
    }

    public List<LocalizationLanguage> data;
    public LocalizationData()
    {
        data = new List<LocalizationLanguage>();
    }

    public int LanguegesCount
    {
        get { return data.Count; }
    }

    /// <summary>
    /// Reads only the first language's list, so it throws when data is empty.
    /// </summary>
    public int KeysCount
    {
        get { return data[0].values.Count; }
    }
}
