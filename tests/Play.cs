using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide world: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes through the host, as the start command does.</summary>
public static class Play
{
    static Play() => Scenes.Register();

    public static void Load(string scene)
    {
        Host.Running = true;
        Host.Errors.Clear();
        Run("load " + scene);
    }

    // Runs host commands; none may fail, and no script may throw.
    public static void Run(params string[] commands)
    {
        foreach (string command in commands) Assert.Equal("", Host.Exec(command));
        Assert.Empty(Host.Errors);
    }

    public static GameObject Obj(string name) => GameObject.Find(name);
    public static T Get<T>(string name) => Obj(name).GetComponent<T>();

    public static GameObject[] Clones(string prefab) =>
        UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.name == prefab + "(Clone)").ToArray();

    // Degrees between two directions.
    public static float Angle(Vector3 a, Vector3 b) =>
        (float)(Math.Acos(Math.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / (a.magnitude * b.magnitude), -1, 1)) * 180 / Math.PI);
}
