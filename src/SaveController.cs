/*
 * Static persistence layer over SPlayerPrefs. It offers named game flags, objects saved as base64
 * BinaryFormatter strings, and typed get/set helpers. The typed helpers store every value as its
 * string form and save right away, and their getters parse the string back, returning the caller's
 * default when the key is missing or unparsable.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class SaveController
{
    /// <summary>
    /// Reading has a side effect: the first read writes the key, so only that one read returns
    /// true. Read it once and keep the result.
    /// </summary>
    public static bool IsFirstPlay
    {
        get
        {
            if (!SPlayerPrefs.HasKey("FirstPlay"))
            {
                SPlayerPrefs.SetBool("FirstPlay", true);
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public static bool IsShowedTutorial
    {
        get
        {
            return SPlayerPrefs.GetInt("ShowedTutorial", 0) == 1;
        }

        set
        {
            SPlayerPrefs.SetBool("ShowedTutorial", value);
        }
    }

    public static int IDLastShowedCamera
    {
        get
        {
            return SPlayerPrefs.GetInt("IDLastShowedCamera", 0);
        }

        set
        {
            SPlayerPrefs.SetInt("IDLastShowedCamera", value);
        }
    }

    public static float GetDefaultSound
    {
        get
        {
            return SPlayerPrefs.GetFloat("DefaultSound", 0f);
        }
    }

    public static float SetSound
    {
        set
        {
            SPlayerPrefs.SetFloat("Sound", value);
        }
    }

    /// <summary>
    /// The saved game lives under the key Data; DeleteSaveGame removes the same key.
    /// </summary>
    public static bool HasSaveGame()
    {
        return SPlayerPrefs.HasKey("Data");
    }

    /// <summary>
    /// Returns false only when SetString throws PlayerPrefsException. Serialization errors
    /// propagate to the caller.
    /// </summary>
    public static bool SavePrefData<T>(string prefKey, T serializableObject)
    {
        using (MemoryStream memoryStream = new MemoryStream())
        {
            bool saveSucessful = false;
            BinaryFormatter binFormatter = new BinaryFormatter();
            binFormatter.Serialize(memoryStream, serializableObject);
            // Base64 turns the binary stream into text for string storage.
            string serializedString = Convert.ToBase64String(memoryStream.ToArray());
            try
            {
                SPlayerPrefs.SetString(prefKey, serializedString);
                saveSucessful = true;
            }
            catch (PlayerPrefsException)
            {
                saveSucessful = false;
            }
            return saveSucessful;
        }
    }

    /// <summary>
    /// Returns default(T) for a missing key. Malformed base64 or a type mismatch throws.
    /// </summary>
    public static T LoadPrefData<T>(string prefKey)
    {
        if (SPlayerPrefs.HasKey(prefKey))
        {
            string serializedString = SPlayerPrefs.GetString(prefKey);
            using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(serializedString)))
            {
                BinaryFormatter binFormatter = new BinaryFormatter();
                return (T)binFormatter.Deserialize(memoryStream);
            }
        }
        return default(T);
    }

    public static void DeleteSaveGame()
    {
        SPlayerPrefs.DeleteKey("Data");
    }

    public static void SetBool(string key, bool value)
    {
        // bool.ToString gives "True" or "False", which Boolean.Parse reads back.
        SPlayerPrefs.SetString(key, value.ToString());
        SPlayerPrefs.Save();
    }

    public static bool GetBool(string key, bool defaultValue)
    {
        if (!SPlayerPrefs.HasKey(key))
        {
            return defaultValue;
        }

        try
        {
            string str = SPlayerPrefs.GetString(key);
            return Boolean.Parse(str);
        }
        catch
        {
            return defaultValue;
        }
    }

    public static void SetFloat(string key, float value)
    {
        // float.ToString and float.Parse both use the current culture, so a stored value reads
        // back correctly only under the same culture settings.
        SPlayerPrefs.SetString(key, value.ToString());
        SPlayerPrefs.Save();
    }

    public static float GetFloat(string key, float defaultValue)
    {
        if (!SPlayerPrefs.HasKey(key))
        {
            return defaultValue;
        }

        try
        {
            string str = SPlayerPrefs.GetString(key);
            return float.Parse(str);
        }
        catch
        {
            return defaultValue;
        }
    }

    public static void SetInt(string key, int value = 0)
    {
        SPlayerPrefs.SetString(key, value.ToString());
        SPlayerPrefs.Save();
    }

    public static int GetInt(string key, int defaultValue)
    {
        if (!SPlayerPrefs.HasKey(key))
        {
            return defaultValue;
        }

        try
        {
            string str = SPlayerPrefs.GetString(key);
            // For example, "42" gives 42, while "abc" or an out-of-range value gives defaultValue.
            return Int32.Parse(str);
        }
        catch
        {
            return defaultValue;
        }
    }

    public static string GetString(string key, string defaultValue)
    {

        if (!SPlayerPrefs.HasKey(key))
        {
            return defaultValue;
        }

        try
        {
            return SPlayerPrefs.GetString(key);
        }
        catch
        {
            return defaultValue;
        }
    }

    public static void SetString(string key, string value)
    {
        SPlayerPrefs.SetString(key, value);
        SPlayerPrefs.Save();
    }

    public static void DeleteKey(string key)
    {
        SPlayerPrefs.DeleteKey(key);
    }

    public static bool HasKey(string key)
    {
        return SPlayerPrefs.HasKey(key);
    }

    /// <summary>
    /// Removes every key, including the first-play and tutorial flags, not just saved games.
    /// </summary>
    public static void DeleteAll()
    {
        SPlayerPrefs.DeleteAll();
    }
}
