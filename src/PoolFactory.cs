using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Inactive copies of a prefab made ahead of time; Spawn reuses one that is free, or makes another.
/// </summary>
public static class PoolFactory
{
    static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

    public static void WarmPool(GameObject prefab, int size)
    {
        for (int i = 0; i < size; i++)
        {
            Pool(prefab).Add(MakeCopy(prefab));
        }
    }

    public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        List<GameObject> pool = Pool(prefab);
        // Drops copies destroyed elsewhere, which compare equal to null; reading activeSelf on one
        // would fail.
        pool.RemoveAll(copy => copy == null);
        // A copy counts as free while inactive, so callers give it back by deactivating it.
        GameObject go = pool.Find(copy => !copy.activeSelf);
        if (go == null)
        {
            // No cap: with every copy in use, the pool grows by one.
            go = MakeCopy(prefab);
            pool.Add(go);
        }
        go.transform.position = position;
        go.SetActive(true);
        return go;
    }

    static List<GameObject> Pool(GameObject prefab)
    {
        if (!pools.TryGetValue(prefab, out List<GameObject> pool))
        {
            pools[prefab] = pool = new List<GameObject>();
        }
        return pool;
    }

    static GameObject MakeCopy(GameObject prefab)
    {
        GameObject copy = Object.Instantiate(prefab);
        copy.SetActive(false);
        return copy;
    }
}
