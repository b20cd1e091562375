/*
 * Tests the mod through the stub gun and clock. Each test builds guns as chains of children and
 * fires them through the static hook. It then steps frames of 0.125 scaled seconds and reads the
 * summed turns of each gun's deepest part. xUnit runs the constructor before every test, and it
 * resets the static clock and starts a fresh mod.
 */
using System.Reflection;
using MelonLoader;
using StressLevelZero.Props.Weapons;
using TALBENOR.MinigunSpeeeeen;
using UnityEngine;
using Xunit;

// One class, since Time and the gun-fire event are static.
public class MainTests
{
    private readonly Main mod = new Main();

    public MainTests()
    {
        Time.time = 0f;
        Time.unscaledDeltaTime = 0.125f;
        Time.timeScale = 1f;
        this.mod.OnApplicationStart();
    }

    private static Transform Fire(string name, string path, out Gun gun)
    {
        gun = new Gun { gameObject = new GameObject(name) };
        Transform part = gun.transform;
        foreach (string child in path.Split('/'))
        {
            part = new GameObject(child, part).transform;
        }
        gun.Fire();
        return part;
    }

    private void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Time.time += Time.deltaTime;
            this.mod.OnUpdate();
        }
    }

    [Fact]
    public void LoaderFindsMainByMelonInfo()
    {
        MelonInfoAttribute info = typeof(Main).Assembly.GetCustomAttribute<MelonInfoAttribute>();
        Assert.Equal((typeof(Main), BuildInfo.Name, BuildInfo.Version, BuildInfo.Author), (info.SystemType, info.Name, info.Version, info.Author));
    }

    [Fact]
    public void FiredMinigunSpinsItsBarrelForOneSecond()
    {
        Transform barrel = Fire("Ol Betsy (1)", "offset_M16/newminigun (1)/stvol_low", out _);
        // Seven frames reach 0.875 s, which is still inside the spin. Frames eight to ten reach
        // 1.0 to 1.25 s and add no turn, so the spin has ended by then.
        this.Frames(7);
        Vector3 turned = barrel.turned;
        Assert.True(turned.z < 0f);
        Assert.Equal(new Vector3 { z = turned.z }, turned);
        this.Frames(3);
        Assert.Equal(turned, barrel.turned);
    }

    [Fact]
    public void SpinFollowsSettingsShotsAndTimeScale()
    {
        Transform betsy = Fire("Ol Betsy", "offset_M16/newminigun (1)/stvol_low", out Gun gun);
        Transform laser = Fire("Heavy Gatling Laser", "offset_M16/Gatling Laser 2/Gatling Laser Barrel", out _);
        Transform pistol = Fire("Pistol", "offset_M16/newminigun (1)/stvol_low", out _);
        Transform bare = Fire("Ol Betsy 2", "slide", out _);
        this.Frames(4);
        // The laser barrel turns on x by twice Betsy's z angle, with the same sign.
        Assert.Equal(new Vector3 { x = 2f * betsy.turned.z }, laser.turned);
        // Firing again at 0.5 s keeps Betsy turning at frame nine (1.125 s), when the laser, fired
        // only once, has stopped.
        gun.Fire();
        this.Frames(4);
        Vector3 stopped = laser.turned;
        float turning = betsy.turned.z;
        this.Frames(1);
        Assert.Equal(stopped, laser.turned);
        Assert.True(betsy.turned.z < turning);
        // A zero scale makes deltaTime zero, so neither the clock nor the barrel moves.
        Time.timeScale = 0f;
        Vector3 held = betsy.turned;
        this.Frames(1);
        Assert.Equal(held, betsy.turned);
        // The Pistol with a minigun path and the Betsy with only a slide stay unturned throughout.
        Assert.Equal(default(Vector3), pistol.turned);
        Assert.Equal(default(Vector3), bare.turned);
    }
}
