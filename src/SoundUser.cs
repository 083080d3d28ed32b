/*
 * Parameterless wrappers that play fixed named sounds, so UI events can call them.
 */
using UnityEngine;

public class SoundUser : MonoBehaviour
{
	public void PlayTap()
    {
        Sounder.Play("BtnDown");
    }

    public void PlayNoAmmo()
    {
        Sounder.Play("NoAmmo");
    }

    public void PlayFire()
    {
        Sounder.Play("Fire");
    }
}
