namespace Rain.Conf
{
    public static class Definations
    {
        /// <summary>
        /// Info is the only member, so its underlying value is 0.
        /// </summary>
        public enum LogLevel
        {
            Info
        }
    }
}
