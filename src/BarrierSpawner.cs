/*
 * Spawns pooled barriers just past the camera's right side at top, center or bottom heights, at
 * random intervals. Start derives the three spawn positions from the camera bounds, tags each
 * configured barrier with its pivot, creates one pool per prefab and measures each prefab's size.
 * Update counts the timer down. Each spawn takes the last entry of a shuffled list of enabled
 * barriers, and that entry leaves the list only when its pool returns an object; the list is
 * rebuilt and reshuffled once it is empty.
 */
using UnityEngine;

using System.Collections.Generic;

using game;


/// <summary>
/// Manages barriers spawn
/// </summary>
[AddComponentMenu("Game/Barrier Spawner")]
public class BarrierSpawner : MonoBehaviour
{
  [System.Serializable]
  public class BarrierInfo
  {
    public enum Pivot
    {
      Top,
      Center,
      Bottom
    }


    public string name            { get; set; }
    public GameObject prefab      = null;
    public Vector2 size           { get; set; }
    public Pivot pivot            { get; set; }
    public bool flipable          = true;
    public bool enabled           = true;
  }

  public BarrierInfo[] m_topBarriers;
  public BarrierInfo[] m_centerBarriers;
  public BarrierInfo[] m_bottomBarriers;

  public float m_topOffset         = 0.0f;
  public float m_bottomOffset      = 0.0f;

  // ////////////////////////////////////
  //  Private members
  //
  Transform m_transform;
  GameObjectPool m_pool;
  List<BarrierInfo> m_barriers = new List<BarrierInfo>();

  Vector3 m_topPosition;
  Vector3 m_centerPosition;
  Vector3 m_bottomPosition;

  int m_nextPoolId = 1;
  float m_timer = 0.0f;


  // ////////////////////////////////////
  //  MonoBehaviour
  //
  void Awake() 
  {
    m_transform = transform;
    m_pool = GetComponent<GameObjectPool>();
  }


  void Start()
  {
    PlayerCamera playerCamera = GameManager.playerCamera;
    Bounds bounds = playerCamera.bounds;

    m_centerPosition = m_transform.position;
    // Shifts the spawn x to the right of this object's position by the camera's half-width.
    m_centerPosition.x += bounds.extents.x;
    m_centerPosition.z = 0.0f;

    m_topPosition = m_centerPosition;
    m_topPosition.y += bounds.extents.y;

    m_bottomPosition = m_centerPosition;
    m_bottomPosition.y -= bounds.extents.y;

    // initialize barrier geometry & pivots
    //
    foreach (BarrierInfo barrier in m_topBarriers)
      barrier.pivot = BarrierInfo.Pivot.Top;

    foreach (BarrierInfo barrier in m_centerBarriers)
      barrier.pivot = BarrierInfo.Pivot.Center;

    foreach (BarrierInfo barrier in m_bottomBarriers)
      barrier.pivot = BarrierInfo.Pivot.Bottom;
    
    CreatePools(m_topBarriers);
    CreatePools(m_centerBarriers);
    CreatePools(m_bottomBarriers);

    UpdateTimer();
    ShuffleBarriers();
  }

  void Update() 
  {
    m_timer -= Time.deltaTime;
    if (m_timer < 0.0f)
    {
      SpawnBarrier();
      UpdateTimer();
    }
  }
  

  // ////////////////////////////////////
  //  Private functions
  //
  void UpdateTimer()
  {
    int chainCounter = GameManager.itemManager.chainCounter;
    EnergyManager energyManager = GameManager.energyManager;
    
    float factor = energyManager.GetDegradationFactor(chainCounter);
    BarrierBalancing barrierBalancing = GameManager.barrierBalancing;

    // Example: with factor 0.5, a floor of 10 and a range of 15–25, the scaled bounds are 7.5 and
    // 12.5, so min is raised to 10 and the timer falls between 10 and 12.5 s. With factor 2, it
    // falls between 30 and 50 s.
    float minTime = Mathf.Max(barrierBalancing.minSpawnTime, barrierBalancing.degradingMinSpawnTime * factor);
    float maxTime = Mathf.Max(barrierBalancing.minSpawnTime, barrierBalancing.degradingMaxSpawnTime * factor);
    m_timer = Random.Range(minTime, maxTime);
  }
  

  void CreatePools(BarrierInfo[] barriers)
  {
    int barrierCount = barriers.Length;
    for( int barrierIndex = 0; barrierIndex < barrierCount; ++barrierIndex )
    {
      BarrierInfo barrier = barriers[barrierIndex];

      if (barrier.prefab != null)
      {
        // Prefixing a running id keeps pool names unique even when two entries share the same
        // prefab.
        string name = m_nextPoolId + "_" + barrier.prefab.name;
        m_pool.CreatePool(barrier.prefab, name, m_transform, 1, 1, null);
        m_nextPoolId += 1;

        barrier.name = name;
      
        // A throwaway instance is made only to measure renderer bounds. The size keeps the largest
        // width and the largest height found across all child renderers, not their union.
        GameObject instance = Instantiate( barrier.prefab ) as GameObject;
        instance.transform.parent = transform;
      
        Renderer[] renderers = instance.GetComponentsInChildren<Renderer>();
        if (renderers.Length > 0)
        {
          Vector2 size = Vector2.zero;
          foreach (Renderer renderer in renderers)
          {
            size.x = Mathf.Max(size.x, renderer.bounds.size.x);
            size.y = Mathf.Max(size.y, renderer.bounds.size.y);
          }

          barrier.size = size;
        }
      
        Destroy(instance);
      }
    }
  }
  
  
  void SpawnBarrier()
  {
    // Refills the list once the shuffled round is used up.
    if (m_barriers.Count == 0)
      ShuffleBarriers();

    if (m_barriers.Count > 0)
    {
      // Taking the entry from the end lets RemoveAt below drop it without shifting the rest of the
      // list.
      BarrierInfo barrier = m_barriers[m_barriers.Count - 1];
      string poolName = barrier.name;

      GameObject pooled = m_pool.GetGameObject(poolName);
      // If the pool gives nothing, the barrier stays in the list and is tried again at the next
      // spawn.
      if (pooled != null)
      {
        // initialize state
        //
        Barrier barrierComponent = pooled.GetComponent<Barrier>();
        barrierComponent.ResetState();

        // initialize pivot position and offset
        //
        BarrierInfo.Pivot pivot = barrier.pivot;
        Vector3 pivotPosition = Vector3.zero;
        switch(pivot)
        {
          case BarrierInfo.Pivot.Top   :  
            pivotPosition = m_topPosition; 
            pivotPosition.y += m_topOffset;
            break;
          case BarrierInfo.Pivot.Center:  
            pivotPosition = m_centerPosition; 
            break;
          case BarrierInfo.Pivot.Bottom:  
            pivotPosition = m_bottomPosition; 
            pivotPosition.y += m_bottomOffset;
            break;
        }

        // initialize start x position
        //
        pivotPosition.x += barrier.size.x;
        pivotPosition.z = 0.0f;
        
        pooled.transform.position = pivotPosition;
        
        // randomly flip barrier
        //
        if (barrier.flipable && Random.value < 0.5f)
        {
          Vector3 localScale = pooled.transform.localScale;
          localScale.x *= -1.0f;
          pooled.transform.localScale = localScale;
        }

        // initialize remove barrier from shuffle list
        //
        m_barriers.RemoveAt(m_barriers.Count - 1);
      }
    }
  }
  

  /// <summary>
  /// Updates the ordering of barriers
  /// </summary>
  void ShuffleBarriers()
  {
    // Rebuilds the round from scratch, so changes to an entry's enabled flag take effect at the
    // next reshuffle.
    m_barriers.Clear();

    AddBarriers(ref m_topBarriers);
    AddBarriers(ref m_centerBarriers);
    AddBarriers(ref m_bottomBarriers);

    m_barriers.Shuffle();
  }


  void AddBarriers(ref BarrierInfo[] barriers)
  {
    int barrierCount = barriers.Length;
    for (int barrierIndex = 0; barrierIndex < barrierCount; ++barrierIndex)
    {
      // Disabled entries and entries without a prefab are left out of every round; if none remain,
      // SpawnBarrier does nothing.
      if (barriers[barrierIndex].enabled == true && barriers[barrierIndex].prefab != null)
        m_barriers.Add(barriers[barrierIndex]);
    }
  }
}
