namespace game
{
    /// <summary>
    /// The tag names given to the game's objects.
    /// </summary>
    public static class GameTags
    {
        public const string player = "Player";
        public const string item = "Item";
        public const string frog = "Frog";
    }
}
