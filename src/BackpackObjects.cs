/*
 * Item data for the backpack. BackpackObjects holds a list of item entries in the scene, and
 * BackpackObject is a runtime item with a type, an icon and a Value. BackpackObjectForSave is its
 * serializable save form, which keeps only the type and the Value.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[ExecuteInEditMode]
public class BackpackObjects : MonoBehaviour
{
    public List<BackpackObject> backPackObjects;
}
[System.Serializable]
public class BackpackObject
{
    public Tags type;
    public Sprite icon;
    public int Value;

    public BackpackObject()
    {

    }

    /// <summary>
    /// Copies all three fields, so Value can be changed on the copy without touching the template
    /// it came from.
    /// </summary>
    public BackpackObject(BackpackObject obj)
    {
        type = obj.type;
        icon = obj.icon;
        Value = obj.Value;
    }

    public string name { get { return type.ToString(); } }

    /// <summary>
    /// Only type and Value are carried over; icon stays null until a caller looks it up again.
    /// </summary>
    public static implicit operator BackpackObject(BackpackObjectForSave  obj)
    {
        return new BackpackObject() { Value = obj.Value, type = obj.type };
    }
}

[System.Serializable]
public class BackpackObjectForSave
{
    public Tags type;
    public int Value;

    public BackpackObjectForSave(BackpackObject obj)
    {
        type = obj.type;
        Value = obj.Value;
    }
    public string name { get { return type.ToString(); } }
}
