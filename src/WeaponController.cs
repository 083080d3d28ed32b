/*
 * Holds the player's active hand; Player.UseWeapon sets its Weapon.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour
{
    public HandWithGun ActiveHand;
}
