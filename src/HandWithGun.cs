using UnityEngine;
using System;

public class HandWithGun : MonoBehaviour
{
    /// <summary>
    /// Raised when the weapon has been put away or raised.
    /// </summary>
    public Action<HandWithGun> PutChangeEvent;
    public bool IsActiveHand;
    public bool IsWeaponUp = true;
    public BackpackObject Weapon;

    public void PutWeapon()
    {
        IsWeaponUp = false;
        if (PutChangeEvent != null)
            PutChangeEvent(this);
    }

    public void GetUpWeapon()
    {
        IsWeaponUp = true;
        if (PutChangeEvent != null)
            PutChangeEvent(this);
    }
}
