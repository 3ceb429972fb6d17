using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example host's scenes with its own typed commands.</summary>
static class Host
{
    static Host() => Scenes.Register();

    public static void Run(params string[] lines)
    {
        foreach (string line in lines) Program.Execute(line);
    }

    public static GameObject Obj(string name) => EngineLoop.Objects.Single(o => o.name == name);

    public static bool Shown(string name) => Obj(name).activeInHierarchy;

    public static Color Colour(string name) => Obj(name).GetComponent<Renderer>().material.color;

    public static Color Named(string colourName) => (Color)typeof(Color).GetProperty(colourName).GetValue(null);

    public static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }
}
