/*
 * Checks a pistol's firing, reload and ammo bookkeeping by polling Shot frame by frame. Reading
 * Shot itself attempts a shot and returns whether it fired, so Fire counts shots by reading it
 * once per 0.1-second frame.
 */
using UnityEngine;
using Xunit;

public class WeaponTests : SceneTest
{
    /// <summary>
    /// Built inactive and never activated here; ActivePW is called by each case instead.
    /// </summary>
    static PropertiesWeapon Weapon(bool unlimited)
    {
        GameObject go = Inactive("Pistol");
        WeapDatN data = go.AddComponent<WeapDatN>();
        data.AS = go.AddComponent<AudioSource>();
        PropertiesWeapon weapon = go.AddComponent<PropertiesWeapon>();
        weapon.Type = WeaponsKinds.Pistol;
        weapon.Data = data;
        weapon.ViewEffect = Inactive("Flash");
        weapon.EnableAudio = true;
        weapon.UnlimitAmmo = unlimited;
        weapon.AC_Shot = AudioClip.Create("Shot", 441, 1, 44100, false);
        weapon.AC_Reload = AudioClip.Create("Reload", 441, 1, 44100, false);
        weapon.AC_Empty = AudioClip.Create("Empty", 441, 1, 44100, false);
        return weapon;
    }

    static int Fire(PropertiesWeapon weapon, int frames)
    {
        int shots = 0;
        for (int i = 0; i < frames; i++)
        {
            if (weapon.Shot) shots++;
            PlayerLoop.Frame(0.1f);
        }
        return shots;
    }

    [Fact]
    public void WeaponFiresPausesReloadsFromTheReserveAndRunsDry()
    {
        PropertiesWeapon weapon = Weapon(false);
        int reloads = 0;
        weapon.ReloadAmmoAction += () => reloads++;
        // Init(14) loads a full cage of 12 and leaves 2 in reserve; the first shot drops the cage
        // to 11, and an immediate second read fails.
        weapon.Init(14);
        weapon.ActivePW();
        Assert.True(weapon.Shot);
        Assert.False(weapon.Shot);
        Assert.Equal(11, weapon.CurrentCountAmmoInCage);
        Assert.Equal(2, weapon.CountAmmo);
        Assert.True(weapon.ViewEffect.activeSelf);
        Assert.Equal("Shot", weapon.Data.AS.clip.name);
        // Over 50 frames the remaining 11 rounds go, and the empty cage starts a single reload.
        Assert.Equal(11, Fire(weapon, 50));
        Assert.Equal(1, reloads);
        Assert.True(weapon.IsReloading);
        Frames(15);
        Assert.Equal(2, weapon.CurrentCountAmmoInCage);
        Assert.Equal(0, weapon.CountAmmo);
        // After the 1.5-second reload takes the last 2 rounds, firing them empties everything and
        // plays the Empty clip without another reload.
        Assert.Equal(2, Fire(weapon, 20));
        Assert.False(weapon.Shot);
        Assert.Equal("Empty", weapon.Data.AS.clip.name);
        Assert.Equal(1, reloads);
    }

    [Fact]
    public void UnlimitedAmmoRefillsWithoutTheReserve()
    {
        PropertiesWeapon weapon = Weapon(true);
        weapon.Init(0);
        weapon.ActivePW();
        Assert.Equal(12, weapon.CurrentCountAmmoInCage);
        Assert.True(Fire(weapon, 100) > 12);
        Assert.Equal(0, weapon.CountAmmo);
    }

    [Fact]
    public void NewReserveRestartsTheReloadOfAnEmptyWeapon()
    {
        PropertiesWeapon weapon = Weapon(false);
        weapon.Init(0);
        weapon.ActivePW();
        Assert.False(weapon.Shot);
        Assert.Equal("Empty", weapon.Data.AS.clip.name);
        // Of 500 rounds only 60 are kept: 12 reach the cage once the reload ends and 48 stay in
        // reserve.
        weapon.ChangeCountAmmo = 500;
        Assert.True(weapon.IsReloading);
        Frames(20);
        Assert.Equal(12, weapon.CurrentCountAmmoInCage);
        Assert.Equal(48, weapon.CountAmmo);
    }
}
