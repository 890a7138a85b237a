/*
 * Tests the zone below the play area, the exploding frog and single frog parts. They all share a
 * SplashSpawner whose splashes are read back as active SpriteRenderer children. The constructor
 * builds that spawner and an ExplodingFrog whose body and eyes start inactive. The eyes carry a
 * Rigidbody2D so their launch velocity can be checked. Collider places each test object at y -5
 * with a tag and an x position, so each splash can be matched to the object that caused it.
 */
using System;
using UnityEngine;
using Xunit;

using game;

public class FrogTests : SceneTest
{
  GameObject m_splashSpawner;
  ExplodingFrog m_explodingFrog;


  public FrogTests()
  {
    Host.Build(() =>
    {
      SplashSpawner splashSpawner = New<SplashSpawner>(typeof(GameManager), typeof(GameObjectPool));
      splashSpawner.m_splashPrefab = Host.Prefab(new GameObject("Splash", typeof(SpriteRenderer)));
      m_splashSpawner = splashSpawner.gameObject;
      m_explodingFrog = New<ExplodingFrog>();
      m_explodingFrog.m_explodingFrogBody = Hidden("Body");
      m_explodingFrog.m_explodingFrogEyeLeft = Hidden("EyeLeft", typeof(Rigidbody2D));
      m_explodingFrog.m_explodingFrogEyeRight = Hidden("EyeRight", typeof(Rigidbody2D));
    });
  }

  static GameObject Hidden(string name, params Type[] components)
  {
    GameObject gameObject = new GameObject(name, components);
    gameObject.SetActive(false);
    return gameObject;
  }

  static Collider2D Collider(string tag, float x, params Type[] components)
  {
    Collider2D collider = New<Collider2D>(components);
    collider.gameObject.tag = tag;
    collider.transform.position = new Vector3(x, -5f, 0f);
    return collider;
  }

  /// <summary>
  /// Only active children count, and each is reported by its x position.
  /// </summary>
  float[] SplashesOut()
  {
    SpriteRenderer[] splashes = Array.FindAll(m_splashSpawner.GetComponentsInChildren<SpriteRenderer>(), splash => splash.gameObject.activeSelf);
    return Array.ConvertAll(splashes, splash => splash.transform.position.x);
  }

  [Fact]
  public void BottomZoneKillsThePlayerSplashesItemsAndFrogPartsAndHidesPartsLeaving()
  {
    GameObject zone = New<BottomZone>().gameObject;
    Collider2D player = Collider(GameTags.player, 1f, typeof(PlayerControl));
    player.GetComponent<PlayerControl>().m_explodingFrog = m_explodingFrog;
    // The colliders cover the player, an item with and without an Item component, a frog part with
    // and without a FrogPart, and an untagged object.
    Collider2D[] colliders = { player, Collider(GameTags.item, 2f, typeof(Item)), Collider(GameTags.item, 0f),
      Collider(GameTags.frog, 3f, typeof(FrogPart)), Collider(GameTags.frog, 0f), Collider("Untagged", 0f) };
    foreach (Collider2D collider in colliders)
      zone.SendMessage("OnTriggerEnter2D", collider);

    // Every tagged collider is deactivated, whatever its components, while the untagged one stays.
    // The player's death shows the frog body at the player's x of 1. Splashes come only from the
    // Item at 2 and the FrogPart at 3, so the tag alone does not make a splash.
    Assert.Equal(new[] { false, false, false, false, false, true }, Array.ConvertAll(colliders, collider => collider.gameObject.activeSelf));
    Assert.True(m_explodingFrog.m_explodingFrogBody.activeSelf);
    Assert.Equal(1f, m_explodingFrog.m_explodingFrogBody.transform.position.x);
    Assert.Equal(new[] { 2f, 3f }, SplashesOut());

    Collider2D leaving = Collider(GameTags.frog, 0f);
    // Leaving the zone hides only frog-tagged objects.
    zone.SendMessage("OnTriggerExit2D", leaving);
    zone.SendMessage("OnTriggerExit2D", colliders[5]);
    Assert.True(!leaving.gameObject.activeSelf && colliders[5].gameObject.activeSelf);
  }

  [Fact]
  public void ExplodingFrogShowsTheBodyAndPushesTheEyesApartWithForcesAtLeastOneApart()
  {
    // Equal minimum and maximum fix the force at 8.
    m_explodingFrog.m_explodingFrogEyeMinForce = m_explodingFrog.m_explodingFrogEyeMaxForce = 8f;
    m_explodingFrog.m_explodingFrogEyeLeft.transform.position = new Vector3(-0.5f, 0.5f, 0f);
    m_explodingFrog.Explode(new Vector3(1f, 2f, 0f));

    GameObject left = m_explodingFrog.m_explodingFrogEyeLeft;
    GameObject right = m_explodingFrog.m_explodingFrogEyeRight;
    Assert.True(m_explodingFrog.m_explodingFrogBody.activeSelf && left.activeSelf && right.activeSelf);
    // The eye is placed at its own position plus the explosion point: (-0.5, 0.5) plus (1, 2)
    // gives (0.5, 2.5).
    Assert.Equal((0.5f, 2.5f), (left.transform.position.x, left.transform.position.y));
    // Even with one force value, the eyes leave at different speeds, 0.17 and 0.15 per axis, and
    // in opposite x directions.
    Assert.Equal(0.17f, left.rigidbody2D.velocity.x, 5);
    Assert.Equal(0.17f, left.rigidbody2D.velocity.y, 5);
    Assert.Equal(-0.15f, right.rigidbody2D.velocity.x, 5);
    Assert.Equal(0.15f, right.rigidbody2D.velocity.y, 5);
  }

  [Fact]
  public void FrogPartPlaysItsStateAtStartAndSplashesOnItsAnimationEvent()
  {
    FrogPart part = New<FrogPart>(typeof(Animator));
    part.m_animationState = "Retract";
    part.transform.position = new Vector3(4f, 1f, 0f);
    // The frame runs the part's start-up, which plays the state named in m_animationState.
    Host.Frame(0.1f);
    Assert.True(Playing(part, "Retract"));

    // The Splash animation event hides the part and spawns one splash at the part's x of 4.
    part.gameObject.SendMessage("Splash");
    Assert.False(part.gameObject.activeSelf);
    Assert.Equal(new[] { 4f }, SplashesOut());
  }
}
