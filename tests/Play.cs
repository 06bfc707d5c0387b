using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes as the example does: typed input lines of frames.
/// </summary>
static class Play
{
    public const int Splash = 0, MainMenu = 1, Game = 2;

    public static void Scene(int index)
    {
        Program.Start();
        if (index > 0)
            Host.LoadScene(index);
    }

    public static void Lines(params string[] lines)
    {
        foreach (string line in lines)
            Program.Play(line);
    }

    /// <summary>
    /// Plays the lines and gives what the scripts logged as errors.
    /// </summary>
    public static string Errors(params string[] lines)
    {
        TextWriter error = System.Console.Error;
        var log = new StringWriter();
        System.Console.SetError(log);
        try
        {
            Lines(lines);
        }
        finally
        {
            System.Console.SetError(error);
        }

        return log.ToString();
    }

    public static T Get<T>(object target, string field)
    {
        return (T)GameScenes.Get(target, field);
    }

    /// <summary>
    /// Lets the scene's spawner make its next enemy at this point, then holds it back.
    /// </summary>
    public static Enemy SpawnEnemy(Vector3 position)
    {
        EnemySpawn spawn = EnemySpawn.Main;
        var point = new GameObject("Test Spawn Point").transform;
        point.position = position;
        GameScenes.Set(spawn, "_spawnLocations", new List<Transform> { point });
        Lines("1");
        GameScenes.Set(spawn, "_timer", 0f);
        Lines("1");
        GameScenes.Set(spawn, "_timer", 1000f);
        return Object.FindObjectsOfType<Enemy>().Last();
    }
}
