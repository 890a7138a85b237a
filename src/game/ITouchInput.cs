namespace game
{
    /// <summary>
    /// A source of touch input that GameInput polls each frame.
    /// </summary>
    public interface ITouchInput
    {
        bool actionKeyDown
        {
            get;
        }

        bool escapeKeyDown
        {
            get;
        }
    }
}
