namespace A
{
    /// <summary>A hidden text key of the plug-in's command entries (049's ModelPlugin.GetCommands); it is its own name.</summary>
    public static class ApplicationInfo
    {
        public static string C() => nameof(C);
    }
}
