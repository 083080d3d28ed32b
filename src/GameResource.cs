using UnityEngine;

/// <summary>
/// An item lying in the world; Count is the Value it brings into the backpack.
/// </summary>
public class GameResource : MonoBehaviour
{
    public int Count;
}
