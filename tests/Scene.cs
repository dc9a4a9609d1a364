using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh scene and a fresh game state, as a new start of the program would.
/// </summary>
public abstract class SceneTest
{
    /// <summary>The game's statics as the program starts with them, restored before each test.</summary>
    static readonly Dictionary<FieldInfo, string> initial = new[] { typeof(GameManager), typeof(DataController), typeof(PoolFactory) }
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsLiteral && !field.IsInitOnly)
        .ToDictionary(field => field, field => JsonConvert.SerializeObject(field.GetValue(null)));

    protected SceneTest()
    {
        SceneManager.LoadScene("Test");
        Host.Prefabs.Clear();
        UnityEngine.Random.Pinned.Clear();
        Debug.Messages.Clear();
        ResetGame();
    }

    /// <summary>Puts the game's statics back as the program starts with them.</summary>
    protected static void ResetGame()
    {
        foreach (var (field, json) in initial) field.SetValue(null, JsonConvert.DeserializeObject(json, field.FieldType));
    }

    /// <summary>A root that stays inactive while the test fills its objects' fields, as an editor scene is.</summary>
    protected static Transform Root(string name = "Root")
    {
        var root = new GameObject(name);
        root.SetActive(false);
        return root.transform;
    }

    /// <summary>A new object under parent holding the component T.</summary>
    protected static T Add<T>(Transform parent, string name = null) where T : Component
    {
        var go = new GameObject(name ?? typeof(T).Name);
        go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    protected static GameObject Obj(Transform parent, string name = "Object") => Add<RectTransform>(parent, name).gameObject;

    protected static GameObject[] Objs(Transform parent, int count)
    {
        var list = new GameObject[count];
        for (int i = 0; i < count; i++) list[i] = Obj(parent, "Object" + i);
        return list;
    }
}
