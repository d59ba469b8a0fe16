namespace N
{
    /// <summary>Hidden text keys of the plug-in's command entries (049's ModelPlugin.GetCommands); each is its own name.</summary>
    public static class CommandTextKeys
    {
        public static string BK() => nameof(BK);

        public static string ba() => nameof(ba);

        public static string bb() => nameof(bb);

        public static string H() => nameof(H);

        public static string K() => nameof(K);

        public static string I() => nameof(I);
    }
}
