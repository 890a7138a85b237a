/*
 * Slides a fog object up by an ease distance above its starting height when shown and back down
 * when hidden, and can fade the alpha of all child sprites along with it. Show and Hide only set
 * up a fade from the current height, so reversing midway starts from wherever the fog is. Update
 * then advances the active fade each frame using unscaled time, so changing the time scale does
 * not slow or stop it.
 */
using UnityEngine;
using game;

/// <summary>
/// Manages a background fog.
/// </summary>
[AddComponentMenu("Game/Background Fog")]
public class BackgroundFog : MonoBehaviour
{
  /// <summary>
  /// Gets a value indicating whether this instance is fading in.
  /// </summary>
  public bool isFadingIn
  {
    get { return m_state == State.FadeIn; }
  }


  /// <summary>
  /// Gets a value indicating whether this instance is fading out.
  /// </summary>
  public bool isFadingOut
  {
    get { return m_state == State.FadeOut; }
  }


  /// <summary>
  /// The scroll distance for easing.
  /// </summary>
  public float m_easeDistance = 2.3f;
  
  /// <summary>
  /// Whether to fade the fog color.
  /// </summary>
  public bool m_fadeColor = false;
  
  /// <summary>
  /// The ease in duration.
  /// </summary>
  public float m_easeInDuration = 0.5f;

  /// <summary>
  /// The ease out duration.
  /// </summary>
  public float m_easeOutDuration = 0.3f;


  delegate float EasingFunc(float start, float end, float value);
  enum State
  {
    Idle,
    FadeIn,
    FadeOut
  }


  EasingFunc m_fadeInFunc;
  EasingFunc m_fadeOutFunc;


  Transform m_transform;
  SpriteRenderer[] m_renderers;
  
  
  State m_state;
  float m_initialPosition;
  float m_startPosition;
  float m_targetPosition;
  float m_startAlpha;
  float m_targetAlpha;
  float m_duration;
  float m_fadeTime;
  
  
  /// <summary>
  /// Fades the ground fog in.
  /// </summary>
  public void Show()
  {
    gameObject.SetActive(true);
    
    m_fadeTime = 0.0f;
    m_state = State.FadeIn;
    m_startPosition = m_transform.position.y;
    m_targetPosition = m_initialPosition + m_easeDistance;
        
    // The duration scales with the share of the distance still to travel: with an ease distance of
    // 2.3 and the fog already 1.15 above its rest height, factor is 0.5 and the ease-in takes 0.25
    // s instead of 0.5 s.
    float factor = GetFactor(m_startPosition, m_targetPosition, m_easeDistance);
    m_duration = m_easeInDuration * factor;
    
    if (m_fadeColor == true)
    {
      // Alpha starts at the value that matches how far the fog has already risen, so a half-risen
      // fog (factor 0.5) starts at 0.5 alpha.
      m_startAlpha = 1.0f - factor;
      m_targetAlpha = 1.0f;
    }
  }
  

  /// <summary>
  /// Fades the ground fog out.
  /// </summary>
  public void Hide()
  {
    m_fadeTime = 0.0f;
    m_state = State.FadeOut;
    m_startPosition = m_transform.position.y;
    m_targetPosition = m_initialPosition;
        
    float factor = GetFactor(m_startPosition, m_targetPosition, m_easeDistance);
    m_duration = m_easeOutDuration * factor;
    
    if (m_fadeColor == true)
    {
      m_startAlpha = 1.0f * factor;
      m_targetAlpha = 0.0f;
    }
  }
  

  void Awake()
  {
    m_transform = transform;
    m_renderers = GetComponentsInChildren<SpriteRenderer>();
    m_initialPosition = m_transform.position.y;
    
    m_fadeInFunc = Tween.EaseOutQuad;
    m_fadeOutFunc = Tween.EaseInOutQuad;
  }
  
  
  void Update()
  {
    if (m_state != State.Idle)
      UpdateFadeState();
  }
  
  
  void UpdateFadeState()
  {
    m_fadeTime += Time.unscaledDeltaTime;
    float t = Mathf.Clamp01(m_fadeTime / m_duration);
    
    float positionValue = m_state == State.FadeIn ?
      m_fadeInFunc(m_startPosition, m_targetPosition, t) :
      m_fadeOutFunc(m_startPosition, m_targetPosition, t);

    SetPosition(positionValue);
    
    if (m_fadeColor == true)
    {
      float alphaValue = m_state == State.FadeIn ?
        m_fadeInFunc(m_startAlpha, m_targetAlpha, t) :
        m_fadeOutFunc(m_startAlpha, m_targetAlpha, t);
      
      SetColor(alphaValue);
    }
    
    // Clamp01 makes t exactly 1 once the elapsed time passes the duration, so this equality test
    // does end the fade.
    if (t == 1.0f)
    {
      // The object is deactivated only when fading out with color fading on; without color fading
      // the fog stays active at its rest height.
      if (m_fadeColor == true && m_state == State.FadeOut)
        gameObject.SetActive(false);

      m_state = State.Idle;
      m_fadeTime = 0.0f;
    }
  }
  
  
  void SetPosition(float yPosition)
  {
    Vector3 pos = m_transform.position;
    pos.y = yPosition;
    m_transform.position = pos;
  }

  
  void SetColor(float alpha)
  {
    int count = m_renderers.Length;
    for (int index = 0; index < count; index++)
    {
      Color color = m_renderers[index].color;
      color.a = alpha;
      m_renderers[index].color = color;
    }
  }
  
  
  float GetFactor(float start, float target, float distance)
  {
    if (distance != 0.0f)
      return Mathf.Abs(target - start) / Mathf.Abs(distance);
    else
      return 0.0001f;
  }
}
