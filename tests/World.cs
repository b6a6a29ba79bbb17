using UnityEngine;
using Xunit;

// The stand-in's world is static, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world, fresh PlayerPrefs and the stand-in's defaults.</summary>
public abstract class World
{
    protected World() { Host.Reset(); }

    /// <summary>An object at a local position under an optional parent.</summary>
    protected static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>A clickable object with a box collider, in front of a camera at the origin.</summary>
    protected static GameObject Clickable(string name, float x = 0, float y = 0)
    {
        GameObject go = Make(name, null, x, y, 5);
        go.AddComponent<BoxCollider>();
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    /// <summary>A camera tagged MainCamera at the origin, looking along z, with an AudioSource.</summary>
    protected static Camera MainCamera()
    {
        GameObject go = Make("Main Camera");
        go.tag = "MainCamera";
        go.AddComponent<AudioSource>();
        return go.AddComponent<Camera>();
    }

    /// <summary>Registers a scene and loads it.</summary>
    protected static void Load(int index, System.Action build, string name = null)
    {
        Host.AddScene(index, name ?? "scene" + index, build);
        Host.LoadScene(index);
    }

    /// <summary>Registers an empty scene, so that a script may load it.</summary>
    protected static void Empty(int index, string name = null) { Host.AddScene(index, name ?? "scene" + index, null); }
}
