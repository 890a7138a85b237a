using UnityEngine;

using System.IO;
using System.Xml.Serialization;

using game;

/// <summary>
/// Reads the player's savegame when it wakes.
/// </summary>
[AddComponentMenu("Game/Savegame Manager")]
public class SavegameManager : MonoBehaviour
{
  const string SAVEGAME_FILE = "savegame.xml";

  GameSettings m_gameSettings;


  // ////////////////////////////////////
  //  Properties
  //
  public GameSettings gameSettings
  {
    get { return m_gameSettings; }
  }


  // ////////////////////////////////////
  //  MonoBehaviour
  //
  /// <summary>
  /// Without a savegame file the settings keep their defaults.
  /// </summary>
  void Awake()
  {
    string path = Path.Combine(Application.persistentDataPath, SAVEGAME_FILE);
    if (File.Exists(path))
    {
      using (FileStream stream = File.OpenRead(path))
        m_gameSettings = (GameSettings)new XmlSerializer(typeof(GameSettings)).Deserialize(stream);
    }
    else
      m_gameSettings = new GameSettings();
  }
}
