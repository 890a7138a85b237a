using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// Keeps named pools of copies of a prefab; a copy is free while it is inactive.
/// </summary>
[AddComponentMenu("Game/Game Object Pool")]
public class GameObjectPool : MonoBehaviour
{
  class Pool
  {
    public GameObject prefab;
    public Transform parent;
    public int maxCount;
    public System.Action<GameObject> onCreate;
    public List<GameObject> objects = new List<GameObject>();
  }

  Dictionary<string, Pool> m_pools = new Dictionary<string, Pool>();


  // ////////////////////////////////////
  //  Public functions
  //
  /// <summary>
  /// Makes initialCount inactive copies of the prefab under parent; onCreate, if any, runs on
  /// each copy the pool makes.
  /// </summary>
  public void CreatePool(GameObject prefab, string name, Transform parent, int initialCount, int maxCount, System.Action<GameObject> onCreate)
  {
    Pool pool = new Pool();
    pool.prefab = prefab;
    pool.parent = parent;
    pool.maxCount = maxCount;
    pool.onCreate = onCreate;
    m_pools[name] = pool;

    for (int index = 0; index < initialCount; ++index)
      CreateObject(pool);
  }

  /// <summary>
  /// Activates and returns a free copy; makes a new one while the pool holds fewer than its
  /// maximum, else returns null.
  /// </summary>
  public GameObject GetGameObject(string name)
  {
    Pool pool = m_pools[name];
    GameObject free = pool.objects.Find(pooled => pooled.activeSelf == false);
    if (free == null && pool.objects.Count < pool.maxCount)
      free = CreateObject(pool);

    if (free != null)
      free.SetActive(true);
    return free;
  }


  // ////////////////////////////////////
  //  Private functions
  //
  GameObject CreateObject(Pool pool)
  {
    GameObject instance = Instantiate(pool.prefab) as GameObject;
    instance.transform.parent = pool.parent;
    instance.SetActive(false);
    pool.objects.Add(instance);

    if (pool.onCreate != null)
      pool.onCreate(instance);
    return instance;
  }
}
