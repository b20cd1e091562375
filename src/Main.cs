/*
 * Spins a barrel part of certain guns after each shot, easing it to a stop about one second after
 * the last shot. The fire hook, attached at application start, matches the gun's name against
 * configured names and adds or refreshes a per-gun entry. The per-frame update then rotates each
 * entry's part while its end time lies ahead.
 */
using System.Collections.Generic;
using MelonLoader;
using StressLevelZero.Props.Weapons;
using UnityEngine;

namespace TALBENOR.MinigunSpeeeeen
{
    public class Main : MelonMod
    {
        /// <summary>
        /// Keys are matched as substrings of the fired gun's transform name; each value gives the
        /// child path to spin, a speed factor and the local axis.
        /// </summary>
        private Dictionary<string, SpeeeeenSettings> speeeeenSettings = new Dictionary<string, SpeeeeenSettings>
        {
            {
                "Ol Betsy",
                new SpeeeeenSettings("offset_M16/newminigun (1)/stvol_low", 1f, Vector3.forward)
            },
            {
                "Heavy Gatling Laser",
                new SpeeeeenSettings("offset_M16/Gatling Laser 2/Gatling Laser Barrel", 2f, Vector3.right)
            }
        };

        /// <summary>
        /// Keyed by GameObject instance ID, so each gun copy spins on its own; entries stay after
        /// stopping and are reused on later shots.
        /// </summary>
        private Dictionary<int, SpeeeeenInfo> speeeeenParts = new Dictionary<int, SpeeeeenInfo>();
        /// <summary>
        /// Base rate; its sign sets the spin direction.
        /// </summary>
        private float speeeeenAmount = -165f;

        public override void OnApplicationStart()
        {
            BoneworksModdingToolkit.BoneHook.GunHooks.OnGunFire += GunHooks_OnGunFire;
        }

        public override void OnUpdate()
        {
            foreach (KeyValuePair<int, SpeeeeenInfo> kvp in this.speeeeenParts)
            {
                if (kvp.Value.speeeeenPart != null && Time.time < kvp.Value.endTime)
                {
                    // Squaring the remaining time eases the spin out: with 0.5 s left the factor
                    // is 0.25, giving -165 × 0.25 = -41.25 per second times the multiplier.
                    float time = kvp.Value.endTime - Time.time;
                    time *= time;
                    // deltaTime is already scaled by timeScale, so the spin stops while the game is
                    // paused, slows in slow motion and keeps its rate independent of frame rate.
                    kvp.Value.speeeeenPart.RotateAroundLocal(kvp.Value.axis, this.speeeeenAmount * time * kvp.Value.speeeeenMultiplier * Time.deltaTime);
                }
            }
        }

        private void GunHooks_OnGunFire(Gun gun)
        {
            foreach (KeyValuePair<string, SpeeeeenSettings> kvp in this.speeeeenSettings)
            {
                // The break below means the first key the loop matches is used.
                if (gun.transform.name.Contains(kvp.Key))
                {
                    int instanceId = gun.gameObject.GetInstanceID();
                    if (!this.Speeeeen(instanceId))
                    {
                        // If the path is not found the part is null and the update loop skips this
                        // entry.
                        speeeeenParts.Add(instanceId, new SpeeeeenInfo(gun.transform.Find(kvp.Value.path), Time.time + 1f, kvp.Value.speeeeenMultiplier, kvp.Value.axis));
                        Speeeeen(instanceId);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Pushes an existing entry's end time to one second from now and returns true; returns
        /// false, changing nothing, when the ID has no entry.
        /// </summary>
        private bool Speeeeen(int instanceId)
        {
            if (this.speeeeenParts.ContainsKey(instanceId))
            {
                this.speeeeenParts[instanceId].endTime = Time.time + 1f;
                return true;
            }
            return false;
        }
    }

    internal class SpeeeeenInfo
    {
        public Transform speeeeenPart;
        public float endTime;
        public float speeeeenMultiplier;
        public Vector3 axis;

        public SpeeeeenInfo(Transform speeeeenPart, float endTime, float speeeeenMultiplier, Vector3 axis)
        {
            this.speeeeenPart = speeeeenPart;
            this.endTime = endTime;
            this.speeeeenMultiplier = speeeeenMultiplier;
            this.axis = axis;
        }
    }

    internal struct SpeeeeenSettings
    {
        public string path;
        public float speeeeenMultiplier;
        public Vector3 axis;

        public SpeeeeenSettings(string path, float speeeeenMultiplier, Vector3 axis)
        {
            this.path = path;
            this.speeeeenMultiplier = speeeeenMultiplier;
            this.axis = axis;
        }
    }
}
