namespace game
{
    /// <summary>
    /// The moon's phase on a date, from its age: the days since the last new moon.
    /// </summary>
    public class Moon
    {
        private const double SYNODIC_MONTH = 29.530588853; // days from one new moon to the next
        private static readonly System.DateTime KNOWN_NEW_MOON = new System.DateTime(2000, 1, 6, 18, 14, 0, System.DateTimeKind.Utc);

        private double m_age;

        public Moon(System.DateTime date)
        {
            double days = (date.ToUniversalTime() - KNOWN_NEW_MOON).TotalDays % SYNODIC_MONTH;
            m_age = days < 0 ? days + SYNODIC_MONTH : days;
        }

        public bool isNewMoon
        {
            get
            {
                return m_age < 1.0 || m_age > SYNODIC_MONTH - 1.0;
            }
        }

        public bool isFullMoon
        {
            get
            {
                return System.Math.Abs(m_age - SYNODIC_MONTH * 0.5) < 1.0;
            }
        }
    }
}
