public enum WeaponsKinds
{
    Pistol,
    Rifle
}

public enum WeaponsSubTypes
{
    Handgun,
    Automatic
}

public class WeaponInfo
{
    public int Type;
    public int MaxCountAmmo;
    public int MaxCountAmmoInCage;
    public float BetweenShots; // seconds
    public float ReloadTime; // seconds
}

/// <summary>
/// The game's static tables; Weapons holds one WeaponInfo for each WeaponsKinds value, in its order.
/// </summary>
public static class StaticDataObjects
{
    public static class Weapons
    {
        private static readonly WeaponInfo[] infos =
        {
            new WeaponInfo { Type = (int)WeaponsSubTypes.Handgun, MaxCountAmmo = 60, MaxCountAmmoInCage = 12, BetweenShots = 0.3f, ReloadTime = 1.5f },
            new WeaponInfo { Type = (int)WeaponsSubTypes.Automatic, MaxCountAmmo = 120, MaxCountAmmoInCage = 30, BetweenShots = 0.1f, ReloadTime = 2.5f }
        };

        public static WeaponInfo GetInfo(int id)
        {
            return infos[id];
        }
    }
}
