namespace game
{
    /// <summary>
    /// The player's settings and progress, as the savegame file holds them.
    /// </summary>
    public class GameSettings
    {
        public bool frogKing; // whether the player completed the game
    }
}
