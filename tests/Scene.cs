using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh scene and a fresh game state, as a new start of the program would.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        SceneManager.LoadScene("Test");
        Host.Prefabs.Clear();
        UnityEngine.Random.Pinned.Clear();
        Debug.Messages.Clear();
        foreach (var type in new[] { typeof(GameManager), typeof(DataController), typeof(PoolFactory) })
            type.TypeInitializer.Invoke(null, null);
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
