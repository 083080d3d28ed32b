using UnityEngine;
using System;

public class Player : MonoBehaviour, IBattleUnit
{
    public Action<IBattleUnit> IDieEvent;
    public WeaponController weaponController;

    public float Health, Satiety, Radiation;
    public bool IsPause;
    bool IsDead;

    /// <summary>
    /// The direction the player looks.
    /// </summary>
    public Vector3 SeeDirection
    {
        get { return transform.forward; }
    }

    /// <summary>
    /// Readies the player for a new play: full health and food, no radiation.
    /// </summary>
    public void Init()
    {
        Health = 100;
        Satiety = 100;
        Radiation = 0;
        IsDead = false;
    }

    public void ChangePause(bool value)
    {
        IsPause = value;
    }

    /// <summary>
    /// Each value stays within 0..100, so adding 100 fills it and adding -100 clears it.
    /// IDieEvent fires once, when health first reaches 0.
    /// </summary>
    public void AddHealth(float value)
    {
        Health = Mathf.Clamp(Health + value, 0, 100);
        if (Health == 0 && !IsDead)
        {
            IsDead = true;
            if (IDieEvent != null)
                IDieEvent(this);
        }
    }

    public void AddSatiety(float value)
    {
        Satiety = Mathf.Clamp(Satiety + value, 0, 100);
    }

    public void AddRadiation(float value)
    {
        Radiation = Mathf.Clamp(Radiation + value, 0, 100);
    }

    public void UseWeapon(BackpackObject weapon)
    {
        weaponController.ActiveHand.Weapon = weapon;
    }
}
