namespace game
{
    /// <summary>
    /// Assertions. A failed one hands its message to the break delegate that AppRunner registers.
    /// </summary>
    public static class Debugger
    {
        public delegate void BreakDelegate(string format, params object[] args);

        private static BreakDelegate s_m_breakDelegate;

        public static void RegisterDelegate(BreakDelegate breakDelegate)
        {
            s_m_breakDelegate = breakDelegate;
        }

        public static void Assert(bool condition)
        {
            Assert(condition, "Assertion failed");
        }

        public static void Assert(bool condition, string format, params object[] args)
        {
            if (!condition && s_m_breakDelegate != null)
            {
                s_m_breakDelegate(format, args);
            }
        }
    }
}
