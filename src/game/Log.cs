namespace game
{
    /// <summary>
    /// The game's log. Each message is handed, with its level, to the delegate that AppRunner
    /// registers; until one is registered, messages are dropped.
    /// </summary>
    public static class Log
    {
        public enum Level
        {
            Info,
            Warning,
            Error
        }

        public delegate void LogDelegate(Level level, string format, params object[] args);

        private static LogDelegate s_m_logDelegate;

        public static void RegisterDelegate(LogDelegate logDelegate)
        {
            s_m_logDelegate = logDelegate;
        }

        public static void Info(string format, params object[] args)
        {
            Write(Level.Info, format, args);
        }

        public static void Warning(string format, params object[] args)
        {
            Write(Level.Warning, format, args);
        }

        public static void Error(string format, params object[] args)
        {
            Write(Level.Error, format, args);
        }

        private static void Write(Level level, string format, object[] args)
        {
            if (s_m_logDelegate != null)
            {
                s_m_logDelegate(level, format, args);
            }
        }
    }
}
