// Stand-in for the game's gun and the modding toolkit's hook that is raised after each of its shots.
using StressLevelZero.Props.Weapons;

namespace StressLevelZero.Props.Weapons
{
    public class Gun : UnityEngine.Component
    {
        public void Fire()
        {
            BoneworksModdingToolkit.BoneHook.GunHooks.Fired(this);
        }
    }
}

namespace BoneworksModdingToolkit.BoneHook
{
    public static class GunHooks
    {
        public static event System.Action<Gun> OnGunFire;

        internal static void Fired(Gun gun)
        {
            OnGunFire?.Invoke(gun);
        }
    }
}
