// The start. It plays the Unity engine's part and no more: it builds the boot scene, registers the
// builder of the "Menu" scene that AppRunner loads, wires that scene as the editor would, runs its
// frames, delivers the player's fall into the bottom zone as the physics engine would, quits, and
// prints what the scene shows. Unity's log is printed as it goes.
using System;
using UnityEngine;
using UnityEngine.UI;

using game;

static class Program
{
  const float FRAME_TIME = 1.0f / 30.0f;
  const int SECONDS = 40; // longer than the barrier spawner's longest wait

  static EnergyManager s_m_energyManager;
  static BarrierSpawner s_m_barrierSpawner;
  static GameObject s_m_frogKing;
  static GameObject s_m_player;
  static BottomZone s_m_bottomZone;
  static ExplodingFrog s_m_explodingFrog;
  static AndroidLocaleHelper s_m_localeHelper;


  static void Main()
  {
    // The builder is registered before the boot scene is built, so it is already in place whenever
    // AppRunner asks for the "Menu" scene.
    Host.RegisterScene("Menu", BuildMenu);
    // The App object is captured inside the build callback so that its FpsCounter can be read
    // after the frames have run.
    GameObject app = null;
    Host.Build(() => app = new GameObject("App", typeof(FpsCounter), typeof(AppRunner)));

    // The loop runs SECONDS / FRAME_TIME frames, which is 40 / (1/30), or about 1200 frames of
    // 1/30 s each.
    for (int frame = 0; frame < SECONDS / FRAME_TIME; ++frame)
      Host.Frame(FRAME_TIME);

    // the player falls into the bottom zone
    s_m_bottomZone.gameObject.SendMessage("OnTriggerEnter2D", s_m_player.GetComponent<Collider2D>());
    // The trigger message is delivered between frames. One more frame then runs before the scene's
    // state is printed.
    Host.Frame(FRAME_TIME);

    Console.WriteLine("water energy: {0}", s_m_energyManager.waterEnergy.current);
    Console.WriteLine("fire energy: {0}", s_m_energyManager.fireEnergy.current);
    // Only barriers whose own object is active are counted, since a pooled copy counts as free
    // while it is inactive.
    Console.WriteLine("barriers out: {0}", Array.FindAll(s_m_barrierSpawner.GetComponentsInChildren<Barrier>(), barrier => barrier.gameObject.activeSelf).Length);
    Console.WriteLine("frog king shown: {0}", s_m_frogKing.activeSelf);
    // The body is built hidden by BuildMenu, so true here means something activated it after the
    // scene was built.
    Console.WriteLine("exploding frog body shown: {0}", s_m_explodingFrog.m_explodingFrogBody.activeSelf);
    Console.WriteLine("language: {0}, country: {1}", s_m_localeHelper.language, s_m_localeHelper.country);
    // The "0" format prints the rate rounded to a whole number.
    Console.WriteLine("fps: {0:0}", app.GetComponent<FpsCounter>().fps);

    Application.Quit();
    Host.Clear();
  }


  // ////////////////////////////////////
  //  The "Menu" scene, wired as the editor would wire it
  //
  static void BuildMenu()
  {
    new GameObject("SavegameManager", typeof(SavegameManager));
    s_m_frogKing = new GameObject("FrogKing", typeof(SpriteRenderer), typeof(FrogKing));
    // Only the frog king's sprite renderer starts disabled. The printout reads the object's
    // activeSelf, not this renderer.
    s_m_frogKing.GetComponent<SpriteRenderer>().enabled = false;

    new GameObject("QualityManager", typeof(QualityManager));
    new GameObject("Light", typeof(Light), typeof(AdaptiveLight));
    AdaptiveMaterial background = new GameObject("Background", typeof(SpriteRenderer), typeof(AdaptiveMaterial)).GetComponent<AdaptiveMaterial>();
    background.m_litMaterial = new Material { name = "Lit" };
    background.m_unlitMaterial = new Material { name = "Unlit" };

    ParallaxMeta barrierParallax = new GameObject("BarrierParallax", typeof(ParallaxMeta)).GetComponent<ParallaxMeta>();
    // The systems handed out by GameManager's static properties are put on the same object as
    // GameManager itself.
    GameObject gameManager = new GameObject("GameManager", typeof(GameManager), typeof(EnergyBalancing), typeof(BarrierBalancing),
      typeof(EnergyManager), typeof(ItemManager), typeof(PlayServices), typeof(GameObjectPool), typeof(SplashSpawner));
    // GameManager.barrierParallax reads this field directly instead of acquiring a component, so
    // it returns null unless the field is set here.
    gameManager.GetComponent<GameManager>().m_barrierParallax = barrierParallax;
    // SplashSpawner builds its pool of 4 to 8 splashes from this prefab, parented under its own
    // object, when it wakes.
    gameManager.GetComponent<SplashSpawner>().m_splashPrefab = Host.Prefab(new GameObject("Splash", typeof(SpriteRenderer), typeof(Animator)));

    s_m_energyManager = gameManager.GetComponent<EnergyManager>();
    s_m_energyManager.m_energyDegradation = new AnimationCurve(new Keyframe(0.0f, 1.0f), new Keyframe(1.0f, 0.2f));
    s_m_energyManager.m_waterEnergyIndicator = EnergyIndicator(EnergyType.Water);
    s_m_energyManager.m_fireEnergyIndicator = EnergyIndicator(EnergyType.Fire);
    s_m_energyManager.m_waterDegradation = EnergyDegradation(EnergyType.Water);
    s_m_energyManager.m_fireDegradation = EnergyDegradation(EnergyType.Fire);

    GameObject camera = new GameObject("Camera", typeof(Camera), typeof(PlayerCamera));
    // PlayerCamera.bounds is centred on this position, so its box lies at z = -10 with x and y
    // centred on 0.
    camera.transform.position = new Vector3(0.0f, 0.0f, -10.0f);

    s_m_barrierSpawner = new GameObject("BarrierSpawner", typeof(GameObjectPool), typeof(BarrierSpawner)).GetComponent<BarrierSpawner>();
    // Each barrier's prefab is scaled to its width and height; for example, "Branch" is 1 wide and
    // 3 high.
    s_m_barrierSpawner.m_topBarriers = new[] { BarrierInfo("Branch", 1.0f, 3.0f) };
    s_m_barrierSpawner.m_centerBarriers = new[] { BarrierInfo("Log", 2.0f, 1.0f) };
    s_m_barrierSpawner.m_bottomBarriers = new[] { BarrierInfo("Reed", 1.0f, 2.5f), BarrierInfo("Rock", 1.5f, 1.0f) };

    s_m_bottomZone = new GameObject("BottomZone", typeof(Collider2D), typeof(BottomZone)).GetComponent<BottomZone>();
    s_m_bottomZone.transform.position = new Vector3(0.0f, -5.5f, 0.0f);

    s_m_explodingFrog = new GameObject("ExplodingFrog", typeof(ExplodingFrog)).GetComponent<ExplodingFrog>();
    // The three exploding-frog parts are all built inactive through Hidden.
    s_m_explodingFrog.m_explodingFrogBody = Hidden(new GameObject("Body", typeof(SpriteRenderer)));
    s_m_explodingFrog.m_explodingFrogEyeLeft = Hidden(new GameObject("EyeLeft", typeof(SpriteRenderer), typeof(Rigidbody2D)));
    s_m_explodingFrog.m_explodingFrogEyeRight = Hidden(new GameObject("EyeRight", typeof(SpriteRenderer), typeof(Rigidbody2D)));

    // The trigger that Main delivers to the bottom zone carries this object's Collider2D.
    s_m_player = new GameObject("Player", typeof(Collider2D), typeof(TouchInput), typeof(GameInput), typeof(PlayerControl));
    // The tag is GameTags.player, which holds "Player".
    s_m_player.tag = GameTags.player;
    s_m_player.GetComponent<PlayerControl>().m_explodingFrog = s_m_explodingFrog;

    GameObject analytics = new GameObject("GameAnalytics", typeof(GoogleAnalyticsV3), typeof(GameAnalytics));
    // Both components sit on the same object, and the reference is wired here.
    analytics.GetComponent<GameAnalytics>().m_googleAnalyticsPaid = analytics.GetComponent<GoogleAnalyticsV3>();

    AdManager adManager = new GameObject("AdManager", typeof(AdMobBanner), typeof(AdMobInterstitial), typeof(AdManager)).GetComponent<AdManager>();
    adManager.m_adMobBanner = adManager.GetComponent<AdMobBanner>();
    adManager.m_adMobInterstital = adManager.GetComponent<AdMobInterstitial>();

    new GameObject("AndroidImmersiveModeInitializer", typeof(AndroidImmersiveModeInitializer));
    s_m_localeHelper = new GameObject("AndroidLocaleHelper", typeof(AndroidLocaleHelper)).GetComponent<AndroidLocaleHelper>();
  }

  /// <summary>
  /// The object is named after the enum value; for example, Water gives "WaterIndicator".
  /// </summary>
  static EnergyIndicator EnergyIndicator(EnergyType energyType)
  {
    EnergyIndicator indicator = new GameObject(energyType + "Indicator", typeof(RectTransform), typeof(Image), typeof(Animator), typeof(EnergyIndicator)).GetComponent<EnergyIndicator>();
    indicator.m_energyType = energyType;
    return indicator;
  }

  /// <summary>
  /// Builds a 64 by 400 bar with a 64 by 256 pipe image and two 24 by 24 images on each side. The
  /// scale factors and position offsets have two entries each, matching the two images per side.
  /// </summary>
  static EnergyDegradation EnergyDegradation(EnergyType energyType)
  {
    GameObject bar = new GameObject(energyType + "Degradation", typeof(RectTransform), typeof(EnergyDegradation));
    bar.GetComponent<RectTransform>().sizeDelta = new Vector2(64.0f, 400.0f);
    EnergyDegradation degradation = bar.GetComponent<EnergyDegradation>();
    degradation.m_energyType = energyType;
    degradation.m_degradation = UiImage("Pipe", bar, 64.0f, 256.0f);
    degradation.m_rightDegradations = new[] { UiImage("Right0", bar, 24.0f, 24.0f), UiImage("Right1", bar, 24.0f, 24.0f) };
    degradation.m_leftDegradations = new[] { UiImage("Left0", bar, 24.0f, 24.0f), UiImage("Left1", bar, 24.0f, 24.0f) };
    degradation.m_scaleFactors = new[] { 1.0f, 0.75f };
    degradation.m_positionOffsets = new[] { 2.0f, 2.0f };
    return degradation;
  }

  /// <summary>
  /// The image is parented to the given object's transform and sized through its RectTransform's
  /// sizeDelta.
  /// </summary>
  static Image UiImage(string name, GameObject parent, float width, float height)
  {
    GameObject image = new GameObject(name, typeof(RectTransform), typeof(Image), typeof(Animator));
    image.transform.parent = parent.transform;
    image.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
    return image.GetComponent<Image>();
  }

  /// <summary>
  /// The prefab is registered through Host.Prefab and scaled, and only its prefab field is set on
  /// the returned BarrierInfo.
  /// </summary>
  static BarrierSpawner.BarrierInfo BarrierInfo(string name, float width, float height)
  {
    GameObject prefab = Host.Prefab(new GameObject(name, typeof(SpriteRenderer), typeof(Barrier)));
    prefab.transform.localScale = new Vector3(width, height, 1.0f);
    return new BarrierSpawner.BarrierInfo { prefab = prefab };
  }

  /// <summary>
  /// Deactivates the object and returns it unchanged, so it can be used inline in an assignment.
  /// </summary>
  static GameObject Hidden(GameObject gameObject)
  {
    gameObject.SetActive(false);
    return gameObject;
  }
}
