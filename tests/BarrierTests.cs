/*
 * Tests BarrierSpawner's timing and row placement, and Barrier's own scrolling and reset. Info
 * builds a fresh barrier prefab for each entry, using the x scale as the barrier's width. The
 * spawner test balances the wait through a high chain counter and reads spawned barriers back as
 * the spawner's active children.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BarrierTests : SceneTest
{
  /// <summary>
  /// Each call makes a new prefab, so no two entries share one. Passing enabled as false marks an
  /// entry the spawner must skip.
  /// </summary>
  static BarrierSpawner.BarrierInfo Info(float width, bool enabled = true)
  {
    GameObject prefab = Host.Prefab(new GameObject("Barrier", typeof(SpriteRenderer), typeof(Barrier)));
    prefab.transform.localScale = new Vector3(width, 2f, 1f);
    return new BarrierSpawner.BarrierInfo { prefab = prefab, enabled = enabled };
  }

  [Fact]
  public void SpawnerSpawnsEachEnabledBarrierOnceAtItsAnchorWhenTheChainShortenedWaitRunsOut()
  {
    BarrierSpawner spawner = null;
    Host.Build(() =>
    {
      BarrierBalancing balancing = New<BarrierBalancing>(typeof(GameManager), typeof(ItemManager), typeof(EnergyManager));
      balancing.m_minSpawnTime = 1;
      balancing.m_degradingMinSpawnTime = balancing.m_degradingMaxSpawnTime = 2;
      balancing.GetComponent<ItemManager>().chainCounter = 100;
      balancing.GetComponent<EnergyManager>().m_energyDegradation = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 0.5f));
      New<PlayerCamera>(typeof(Camera)).GetComponent<Camera>().aspect = 2f;

      spawner = New<BarrierSpawner>(typeof(GameObjectPool));
      spawner.transform.position = new Vector3(3f, 0f, 0f);
      spawner.m_topOffset = -1f;
      spawner.m_bottomOffset = 1f;
      spawner.m_topBarriers = new[] { Info(1f) };
      // The centre row holds a disabled entry and an enabled entry with no prefab alongside the
      // width-2 barrier.
      spawner.m_centerBarriers = new[] { Info(2f), Info(9f, false), new BarrierSpawner.BarrierInfo { enabled = true } };
      spawner.m_bottomBarriers = new[] { Info(3f) };
    });
    // The spawner's children can be inactive, so only active ones count as barriers out.
    Func<Barrier[]> barriersOut = () => Array.FindAll(spawner.GetComponentsInChildren<Barrier>(), barrier => barrier.gameObject.activeSelf);

    // With the chain at 100, nothing is out after one second and one barrier is out after 1.5
    // seconds, though the degrading times are both two.
    Frames(2, 0.5f);
    Assert.Empty(barriersOut());
    Host.Frame(0.5f);
    Assert.Single(barriersOut());

    Frames(9, 0.5f);
    // Sorted by x, the three barriers out sit at heights 4, 0 and -4. The child count below also
    // takes in inactive children.
    Assert.Equal(new[] { (14f, 4f), (15f, 0f), (16f, -4f) },
      barriersOut().Select(barrier => (barrier.transform.position.x, barrier.transform.position.y)).OrderBy(position => position.x));
    Assert.Equal(4, spawner.GetComponentsInChildren<Barrier>().Length);
  }

  [Fact]
  public void BarrierScrollsLeftAtTheBarrierParallaxSpeedAndResetsItsHeight()
  {
    Barrier barrier = null;
    Host.Build(() =>
    {
      // The first ParallaxMeta, at speed 7, is not the one set as the barrier parallax. The
      // barrier must ignore it.
      New<ParallaxMeta>().m_scrollSpeed = 7f;
      ParallaxMeta barrierParallax = New<ParallaxMeta>();
      barrierParallax.m_scrollSpeed = 2f;
      New<GameManager>().m_barrierParallax = barrierParallax;
      barrier = New<Barrier>();
      barrier.transform.position = new Vector3(5f, 1f, 0f);
      barrier.transform.localScale = new Vector3(-1f, 3f, 1f);
    });

    Frames(2, 0.5f);
    // One second at the barrier speed of 2 moves x from 5 to 3 and leaves y at 1.
    Assert.Equal((3f, 1f), (barrier.transform.position.x, barrier.transform.position.y));
    barrier.transform.localScale = new Vector3(-1f, 0.5f, 1f);
    // ResetState brings the y scale back to 3 from 0.5 and keeps the negative x scale.
    barrier.ResetState();
    Assert.Equal((-1f, 3f), (barrier.transform.localScale.x, barrier.transform.localScale.y));
  }
}
