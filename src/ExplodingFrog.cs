using UnityEngine;

/// <summary>
/// This script is executed when the player died and handles the exploding frog body and eyes.
/// </summary>
[AddComponentMenu("Game/Exploding Frog")]
public class ExplodingFrog : MonoBehaviour
{
    public GameObject m_explodingFrogBody;
    public GameObject m_explodingFrogEyeLeft;
    public GameObject m_explodingFrogEyeRight;
    public Vector2 m_explodingFrogLeftEyeForceVector = new Vector2(1f, 1f);
    public Vector2 m_explodingFrogRightEyeForceVector = new Vector2(-1f, 1f);
    public float m_explodingFrogEyeMinForce = 7f;
    public float m_explodingFrogEyeMaxForce = 10f;

    /// <summary>
    /// Activates the body and moves it and the eyes to the given position.
    /// </summary>
    /// <param name="position">World space position of all parts</param>
    public void Explode(Vector3 position)
    {
        if (m_explodingFrogBody)
        {
            m_explodingFrogBody.transform.position = position;
            m_explodingFrogBody.SetActive(true);
        }

        float leftEyeForce = UnityEngine.Random.Range(m_explodingFrogEyeMinForce, m_explodingFrogEyeMaxForce);
        float rightEyeForce = UnityEngine.Random.Range(m_explodingFrogEyeMinForce, m_explodingFrogEyeMaxForce);

        // Keeps the two eyes from flying off at almost the same strength; e.g. 8.2 and 8.6 become
        // 7.7 and 9.1.
        if (Mathf.Abs(leftEyeForce - rightEyeForce) < 1)
        {
            if (leftEyeForce < rightEyeForce)
            {
                leftEyeForce -= 0.5f;
                rightEyeForce += 0.5f;
            }
            else
            {
                leftEyeForce += 0.5f;
                rightEyeForce -= 0.5f;
            }
        }

        if (m_explodingFrogEyeLeft)
        {
            m_explodingFrogEyeLeft.SetActive(true);
            // Adds the position rather than setting it, so the eye keeps its own offset from the
            // body.
            m_explodingFrogEyeLeft.transform.position += position;
            m_explodingFrogEyeLeft.rigidbody2D.AddForce(m_explodingFrogLeftEyeForceVector * leftEyeForce);
        }

        if (m_explodingFrogEyeRight)
        {
            m_explodingFrogEyeRight.SetActive(true);
            m_explodingFrogEyeRight.transform.position += position;
            m_explodingFrogEyeRight.rigidbody2D.AddForce(m_explodingFrogRightEyeForceVector * rightEyeForce);
        }
    }
}
