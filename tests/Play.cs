using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game's statics and the engine's clock are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the scene that the start builds, as the start drives it.
static class Play
{
    // A new run: the game's static fields back to their first values, then level 1 opened.
    public static string Open()
    {
        foreach (FieldInfo field in typeof(PlayerMovement).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly))
        {
            field.SetValue(null, null);
        }

        return Program.Open();
    }

    public static string Run(string line)
    {
        return Program.Run(line);
    }

    // A copy of the scene's own asteroid or mineral prefab of that name, put at a place.
    public static GameObject Drop(string name, Vector3 at)
    {
        GameObject camera = GameObject.Find("Main Camera");
        GameObject prefab = camera.GetComponent<DeployMineral>().myObjects.Concat(camera.GetComponent<DeployAsteroids>().myObjects).First(p => p.name == name);
        return Object.Instantiate(prefab, at, Quaternion.identity);
    }

    public static GameObject Ship()
    {
        return GameObject.Find("Player");
    }
}
