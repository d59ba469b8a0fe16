namespace e
{
    /// <summary>
    /// The names of the LCSs of a rod-connection fragment (its start and end and their counterparts); hidden names, each returns its own name.
    /// </summary>
    public static class LcsNames
    {
        public static string rw => nameof(rw);

        public static string rX => nameof(rX);

        public static string rx => nameof(rx);

        public static string rY => nameof(rY);
    }
}
