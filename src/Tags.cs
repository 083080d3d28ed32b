/// <summary>
/// The kinds of items. The eight weapons are 1 to 8, so DropController can cast a roll to a weapon.
/// </summary>
public enum Tags
{
    Ak47 = 1, Granade, M16, Pistol, Rocket, Shotgun, Skorpion, UMP45,
    Conserve, RadiationCure, Aid
}
