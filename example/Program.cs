// Plays the mod loader (finds and starts the mod by its MelonInfo) and the game (fires the guns given, runs frames).
using System.Reflection;
using MelonLoader;
using StressLevelZero.Props.Weapons;
using UnityEngine;

// Loads the mod from its assembly's MelonInfo and starts it, then builds and fires one gun per
// argument, runs 90 frames and prints the summed turns of each gun's deepest part.
Assembly assembly = Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, "MinigunSpeeeeen.dll"));
MelonInfoAttribute info = assembly.GetCustomAttribute<MelonInfoAttribute>();
Console.WriteLine($"Loaded {info.Name} {info.Version} by {info.Author}");
MelonMod mod = (MelonMod)Activator.CreateInstance(info.SystemType);
mod.OnApplicationStart();

var guns = new List<(Gun gun, Transform part)>();
foreach (string arg in args)
{
    // An argument such as "Ol Betsy=offset_M16/newminigun (1)/stvol_low" names the gun and then
    // its chain of children, and part ends at the last child. An argument without '=' throws here.
    string[] nameAndPath = arg.Split('=');
    Gun gun = new Gun { gameObject = new GameObject(nameAndPath[0]) };
    Transform part = gun.transform;
    foreach (string child in nameAndPath[1].Split('/'))
    {
        part = new GameObject(child, part).transform;
    }
    guns.Add((gun, part));
    gun.Fire();
}

// Time.time grows by 1/60 each frame, so 90 frames cover 1.5 seconds.
Time.unscaledDeltaTime = 1f / 60f;
for (int frame = 0; frame < 90; frame++)
{
    Time.time += Time.deltaTime;
    mod.OnUpdate();
}

foreach ((Gun gun, Transform part) in guns)
{
    Console.WriteLine($"{gun.transform.name}: x={part.turned.x} y={part.turned.y} z={part.turned.z}");
}
