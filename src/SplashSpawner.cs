using UnityEngine;

/// <summary>
/// Spawns splashes from a pool on its own object.
/// </summary>
[AddComponentMenu("Game/Splash Spawner")]
public class SplashSpawner : MonoBehaviour
{
  public GameObject m_splashPrefab;

  const string POOL_NAME = "Splash";

  GameObjectPool m_pool;


  // ////////////////////////////////////
  //  Public functions
  //
  /// <summary>
  /// When every pooled splash is in use, no splash is spawned.
  /// </summary>
  public void Spawn(Vector3 position)
  {
    GameObject splash = m_pool.GetGameObject(POOL_NAME);
    if (splash != null)
      splash.transform.position = position;
  }


  // ////////////////////////////////////
  //  MonoBehaviour
  //
  void Awake()
  {
    m_pool = GetComponent<GameObjectPool>();
    m_pool.CreatePool(m_splashPrefab, POOL_NAME, transform, 4, 8, null);
  }
}
