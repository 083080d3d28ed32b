using UnityEngine;

/// <summary>
/// A Vector3 that BinaryFormatter can save.
/// </summary>
[System.Serializable]
public class MyVector3
{
    public float x, y, z;

    public static implicit operator MyVector3(Vector3 v)
    {
        return new MyVector3() { x = v.x, y = v.y, z = v.z };
    }

    public static implicit operator Vector3(MyVector3 v)
    {
        return new Vector3(v.x, v.y, v.z);
    }
}
