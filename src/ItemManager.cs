using UnityEngine;

/// <summary>
/// Manages the items.
/// </summary>
[AddComponentMenu("Game/Item Manager")]
public class ItemManager : MonoBehaviour
{
  int m_chainCounter = 0;


  // ////////////////////////////////////
  //  Properties
  //
  /// <summary>
  /// The items' chain count.
  /// </summary>
  public int chainCounter
  {
    get { return m_chainCounter; }
    set { m_chainCounter = value; }
  }
}
