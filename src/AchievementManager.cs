/*
 * Empty MonoBehaviour with no fields or methods, so it adds no behavior.
 */
using UnityEngine;

using game;

public class AchievementManager : MonoBehaviour
{
}
