using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This UI script is used to flash the score when we destroy a fish/candle or crash into an obstacle.
/// </summary>
[AddComponentMenu("Game/Floating Score")]
public class FloatingScore : MonoBehaviour
{
    private Animator m_animator; // UI element for the collect animation
    private Text m_label; // UI element for the label
    private float m_timer = 1f;

    private int COLLECT_ANIM = Animator.StringToHash("Collect"); // hardcoded string from the UI animations
    private int LOSE_ANIM = Animator.StringToHash("Lose"); // hardcoded string from the UI animations

    public bool isFree
    {
        get
        {
            return !gameObject.activeSelf;
        }
    }

    /// <summary>
    /// Shows this score item with the given score value.
    /// </summary>
    /// <param name="score"> Score value to show. </param>
    /// <param name="collect"> True for the green collect animation, false for the red lose animation. </param>
    public void Show(int score, bool collect)
    {
        gameObject.SetActive(true);
        m_label.text = score.ToString();
        m_animator.Play(collect ? COLLECT_ANIM : LOSE_ANIM);

        // A collect shows for half a second and a loss for three seconds before the object
        // deactivates itself.
        m_timer = collect ? 0.5f : 3f;
    }

    private void Awake()
    {
        m_animator = GetComponent<Animator>();
        m_label = GetComponent<Text>();
        // Starts inactive so isFree reports it as free for reuse.
        gameObject.SetActive(false);
    }

    private void Update()
    {
        m_timer -= Time.deltaTime;

        if (m_timer < 0)
        {
            gameObject.SetActive(false);
        }
    }
}
