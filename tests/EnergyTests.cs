/*
 * Tests EnergyManager's water and fire pools and the UI parts that follow them: one
 * EnergyIndicator and one EnergyDegradation bar per type. The constructor starts both pools at 50
 * with a degradation curve falling from 1 to 0.5, wires the indicators and bars into the manager,
 * and runs one frame so that start-up work is done before each test. Bars are built as a 64 by 400
 * rect holding a 64 by 256 pipe image and two 24-pixel images on each side. Every image carries an
 * Animator so that Playing can read its state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

using game;

public class EnergyTests : SceneTest
{
  EnergyManager m_manager;
  EnergyDegradation m_waterBar;
  EnergyDegradation m_fireBar;


  public EnergyTests()
  {
    Host.Build(() =>
    {
      m_manager = New<EnergyManager>(typeof(GameManager), typeof(EnergyBalancing));
      m_manager.GetComponent<EnergyBalancing>().m_initialEnergy = 50f;
      m_manager.m_energyDegradation = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 0.5f));
      m_manager.m_waterEnergyIndicator = Indicator(EnergyType.Water);
      m_manager.m_fireEnergyIndicator = Indicator(EnergyType.Fire);
      m_manager.m_waterDegradation = m_waterBar = Bar(EnergyType.Water);
      m_manager.m_fireDegradation = m_fireBar = Bar(EnergyType.Fire);
    });
    Host.Frame(0.1f);
  }

  static EnergyIndicator Indicator(EnergyType energyType)
  {
    EnergyIndicator indicator = New<EnergyIndicator>(typeof(RectTransform), typeof(Image), typeof(Animator));
    indicator.m_energyType = energyType;
    return indicator;
  }

  /// <summary>
  /// Both side arrays have two images, matching the two scale factors and two position offsets
  /// given per element.
  /// </summary>
  static EnergyDegradation Bar(EnergyType energyType)
  {
    EnergyDegradation bar = New<EnergyDegradation>(typeof(RectTransform));
    ((RectTransform)bar.transform).sizeDelta = new Vector2(64f, 400f);
    bar.m_energyType = energyType;
    bar.m_degradation = Image(bar, 64f, 256f);
    bar.m_rightDegradations = new[] { Image(bar, 24f, 24f), Image(bar, 24f, 24f) };
    bar.m_leftDegradations = new[] { Image(bar, 24f, 24f), Image(bar, 24f, 24f) };
    bar.m_scaleFactors = new[] { 1f, 0.5f };
    bar.m_positionOffsets = new[] { 2f, 2f };
    return bar;
  }

  /// <summary>
  /// Each image is parented to the bar, so its local position is measured from the bar.
  /// </summary>
  static Image Image(Component parent, float width, float height)
  {
    Image image = New<Image>(typeof(RectTransform), typeof(Animator));
    image.transform.parent = parent.transform;
    image.rectTransform.sizeDelta = new Vector2(width, height);
    return image;
  }

  [Fact]
  public void EnergyManagerFillsBothPoolsAndScalesGainsByTheChain()
  {
    Assert.Equal((50f, 50f), (m_manager.waterEnergy.current, m_manager.fireEnergy.current));
    // Water gains exactly 10 at chain 0. The two fire gains at chains 50 and 300 add 12.5
    // together, not 20, so the chain changes the amount added.
    m_manager.IncreaseEnergy(EnergyType.Water, 10f, 0);
    m_manager.IncreaseEnergy(EnergyType.Fire, 10f, 50);
    m_manager.IncreaseEnergy(EnergyType.Fire, 10f, 300);
    Assert.Equal((60f, 62.5f), (m_manager.waterEnergy.current, m_manager.fireEnergy.current));

    // One decrease takes the same amount from both pools and starts each bar's degradation
    // animation.
    m_manager.DecreaseEnergy(20f);
    Assert.Equal((40f, 42.5f), (m_manager.waterEnergy.current, m_manager.fireEnergy.current));
    Assert.True(Playing(m_waterBar.m_degradation, "DegradationWater") && Playing(m_fireBar.m_degradation, "DegradationFire"));

    // Gains are capped, so 40 plus 500 stops at 100.
    m_manager.IncreaseEnergy(EnergyType.Water, 500f, 0);
    Assert.Equal(100f, m_manager.waterEnergy.current);
    // From 100 and 42.5, a decrease of 50 leaves water at 50 and clamps fire at 0. An empty fire
    // pool alone makes hasEnergy false.
    m_manager.DecreaseEnergy(50f);
    Assert.True(m_manager.hasWaterEnergy && !m_manager.hasFireEnergy && !m_manager.hasEnergy);
    Assert.Equal((50f, 0f), (m_manager.waterEnergy.current, m_manager.fireEnergy.current));
  }

  [Fact]
  public void IndicatorPlaysItsCollectAnimationAndFillsBelowTheLowRatio()
  {
    EnergyIndicator water = m_manager.waterEnergyIndicator;
    Image image = water.GetComponent<Image>();
    // The indicator image stays hidden until Show is called.
    Assert.False(image.enabled);
    water.Show();
    m_manager.fireEnergyIndicator.Show();
    Assert.True(image.enabled && Playing(water, "CollectEnergyWater") && Playing(m_manager.fireEnergyIndicator, "CollectEnergyFire"));

    Host.Frame(0.1f);
    // At 50 the fill is 1. After water drops to 10 it reads 0.4, so the fill only falls once
    // energy is low.
    Assert.Equal(1f, image.fillAmount);
    m_manager.DecreaseEnergy(40f);
    Host.Frame(0.1f);
    Assert.Equal(0.4f, image.fillAmount, 4);

    // The animation-end event hides the image again.
    water.gameObject.SendMessage("OnCollectEnergyAnimationEnd");
    Assert.False(image.enabled);
  }

  [Fact]
  public void DegradationBarFollowsTheEnergyAndShowsItsElementsWhenLow()
  {
    RectTransform bar = (RectTransform)m_waterBar.transform;
    Image pipe = m_waterBar.m_degradation;
    Image[] right = m_waterBar.m_rightDegradations;
    Image[] left = m_waterBar.m_leftDegradations;
    // The side elements mirror each other, at 46 and -46, and the second right element sits
    // further out, at 64.
    Assert.Equal((46f, -46f, 64f), (right[0].rectTransform.localPosition.x, left[0].rectTransform.localPosition.x, right[1].rectTransform.localPosition.x));
    Assert.Equal((200f, 0.78125f), (bar.sizeDelta.y, pipe.fillAmount));

    m_manager.IncreaseEnergy(EnergyType.Water, 50f, 0);
    Host.Frame(0.1f);
    // Filling water to 100 grows the bar from 200 to 330 high and empties the pipe fill.
    Assert.Equal((330f, 0f), (bar.sizeDelta.y, pipe.fillAmount));
    m_waterBar.Show();
    Assert.True(Playing(pipe, "DegradationWater"));

    bool[] Shown() => new[] { right[0].enabled, right[1].enabled, left[0].enabled, left[1].enabled };
    // Water goes 100, 20, 15, 10, then back to 15 and 65. The side elements appear in steps as
    // energy falls and hide in the same steps as it rises.
    m_manager.DecreaseEnergy(80f);
    Host.Frame(0.1f);
    Assert.Equal(new[] { false, false, false, false }, Shown());
    Assert.Equal(1f, pipe.fillAmount);

    m_manager.DecreaseEnergy(5f);
    Host.Frame(0.1f);
    // At 15 only the first element on each side shows, with the small orb state. The pipe plays
    // its orb state.
    Assert.Equal(new[] { true, false, true, false }, Shown());
    Assert.True(Playing(right[0], "DegradationWater_OrbSmall") && !Playing(right[1], "DegradationWater_OrbSmall") && Playing(pipe, "DegradationWater_Orb"));

    m_manager.DecreaseEnergy(5f);
    Host.Frame(0.1f);
    // At 10 the second pair shows as well and plays the full orb state.
    Assert.Equal(new[] { true, true, true, true }, Shown());
    Assert.True(Playing(right[1], "DegradationWater_Orb") && Playing(left[1], "DegradationWater_Orb"));

    m_manager.IncreaseEnergy(EnergyType.Water, 5f, 0);
    Host.Frame(0.1f);
    Assert.Equal(new[] { true, false, true, false }, Shown());

    m_manager.IncreaseEnergy(EnergyType.Water, 50f, 0);
    Host.Frame(0.1f);
    Assert.Equal(new[] { false, false, false, false }, Shown());
  }
}
