/*
 * Tests the screen-level components: the frog king shown from the savegame, the floating score's
 * timing, the background fog's rise and fade, and light and material chosen by quality. KingShown
 * and Adapted clear the scene and rebuild it on each call, so one test can try several set-ups in
 * turn. The savegame test writes its own file and deletes it at the end.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

using game;

public class ScreenTests : SceneTest
{
  [Fact]
  public void FrogKingShowsOnlyWhenTheSavegameSaysTheGameWasCompleted()
  {
    // The file lives in persistentDataPath, where the test deletes and writes it.
    string path = Path.Combine(Application.persistentDataPath, "savegame.xml");
    bool KingShown()
    {
      Host.Clear();
      SpriteRenderer king = null;
      Host.Build(() =>
      {
        New<SavegameManager>();
        king = New<FrogKing>(typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        king.enabled = false;
      });
      Host.Frame(0.1f);
      // The renderer starts disabled, so the king counts as shown only if the object is active and
      // the renderer has been turned on.
      return king.gameObject.activeSelf && king.enabled;
    }

    File.Delete(path);
    // A missing file hides the king, true shows it and false hides it again.
    Assert.False(KingShown());
    File.WriteAllText(path, "<GameSettings><frogKing>true</frogKing></GameSettings>");
    Assert.True(KingShown());
    File.WriteAllText(path, "<GameSettings><frogKing>false</frogKing></GameSettings>");
    Assert.False(KingShown());
    File.Delete(path);
  }

  [Fact]
  public void FloatingScoreShowsTheScoreAndFreesItselfAfterItsAnimation()
  {
    FloatingScore score = New<FloatingScore>(typeof(Animator), typeof(Text));
    Assert.True(score.isFree);

    score.Show(120, true);
    // Show writes the number as text and plays Collect for a gain or Lose for a loss.
    Assert.True(!score.isFree && Playing(score, "Collect"));
    Assert.Equal("120", score.GetComponent<Text>().text);
    // At 0.1 seconds a frame, Collect is still busy after 0.4 seconds and free after 0.6. Lose
    // needs between 2.9 and 3.1 seconds.
    Frames(4);
    Assert.False(score.isFree);
    Frames(2);
    Assert.True(score.isFree);

    score.Show(-5, false);
    Assert.True(Playing(score, "Lose"));
    Frames(29);
    Assert.False(score.isFree);
    Frames(2);
    Assert.True(score.isFree);
  }

  [Fact]
  public void FogRisesByItsEaseDistanceAndAFadeOutLowersAndDeactivatesIt()
  {
    BackgroundFog fog = null;
    SpriteRenderer sprite = null;
    Host.Build(() =>
    {
      fog = New<BackgroundFog>();
      fog.m_fadeColor = true;
      sprite = New<SpriteRenderer>();
      sprite.transform.parent = fog.transform;
    });

    fog.Show();
    Host.Frame(0.25f);
    Assert.True(fog.isFadingIn);
    // Halfway through the rise, at 0.25 of 0.5 seconds, the fog is at 1.725, which is 0.75 of its
    // final 2.3. The alpha is 0.75 too, so both follow the same eased fraction.
    Assert.Equal(1.725f, fog.transform.position.y, 5);
    Assert.Equal(0.75f, sprite.color.a, 5);
    Host.Frame(0.25f);
    Assert.Equal((2.3f, 1f, false), (fog.transform.position.y, sprite.color.a, fog.isFadingIn));

    fog.Hide();
    Host.Frame(0.15f);
    Assert.True(fog.isFadingOut);
    // The fade-out is linear over 0.3 seconds: at the halfway point the height is 1.15 and the
    // alpha 0.5. At the end the fog is at 0 and inactive.
    Assert.Equal((1.15f, 0.5f), (fog.transform.position.y, sprite.color.a));
    Host.Frame(0.15f);
    Assert.Equal((0f, 0f, false), (fog.transform.position.y, sprite.color.a, fog.gameObject.activeSelf));
  }

  [Fact]
  public void LightAndMaterialFollowTheQuality()
  {
    (bool, string) Adapted(Quality? quality)
    {
      // Low quality turns the light off and uses the unlit material, and high quality does the
      // opposite. With no QualityManager in the scene, the light is turned on and the renderer
      // keeps its own material.
      Host.Clear();
      if (quality != null)
        New<QualityManager>().m_quality = quality.Value;
      Light light = New<AdaptiveLight>(typeof(Light)).GetComponent<Light>();
      light.enabled = false;
      AdaptiveMaterial adaptive = New<AdaptiveMaterial>(typeof(SpriteRenderer));
      adaptive.m_litMaterial = new Material { name = "Lit" };
      adaptive.m_unlitMaterial = new Material { name = "Unlit" };
      adaptive.GetComponent<SpriteRenderer>().material = new Material { name = "Own" };
      Host.Frame(0.1f);
      return (light.enabled, adaptive.GetComponent<SpriteRenderer>().material.name);
    }

    Assert.Equal((false, "Unlit"), Adapted(Quality.Low));
    Assert.Equal((true, "Lit"), Adapted(Quality.High));
    Assert.Equal((true, "Own"), Adapted(null));
  }
}
