/*
 * Serializable snapshot of a player's state: position, rotation, vital stats, backpack contents
 * and resource counts.
 */
using System.Collections.Generic;

[System.Serializable()]
public class PlayerSaveData
{
    public string version;

    public MyVector3 PlayerPosition;
    public MyVector3 PlayerRotation;

    public float PlayerHP, PlayerSatiety, PlayerRadiation;

    public List<BackpackObjectForSave> backpack;

    public List<int> Resources;
}
