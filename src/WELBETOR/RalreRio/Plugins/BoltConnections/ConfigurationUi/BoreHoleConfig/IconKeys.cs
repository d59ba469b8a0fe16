namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.BoreHoleConfig
{
    /// <summary>
    /// The hole panel's icon keys (the window's Configuration.IconKeys as properties, not methods),
    /// hidden strings: each gives its own name.
    /// </summary>
    internal static class IconKeys
    {
        public static string ChamferHole => nameof(ChamferHole);
        public static string ChamferHoleRaised => nameof(ChamferHoleRaised);
        public static string ChamferThroughHole => nameof(ChamferThroughHole);
        public static string ChamferThroughHoleRaised => nameof(ChamferThroughHoleRaised);
        public static string CounterboreHole => nameof(CounterboreHole);
        public static string CounterboreHoleRaised => nameof(CounterboreHoleRaised);
        public static string CounterboreThroughHole => nameof(CounterboreThroughHole);
        public static string CounterboreThroughHoleRaised => nameof(CounterboreThroughHoleRaised);
        public static string CountersinkHole => nameof(CountersinkHole);
        public static string CountersinkHoleRaised => nameof(CountersinkHoleRaised);
        public static string CountersinkThroughHole => nameof(CountersinkThroughHole);
        public static string CountersinkThroughHoleRaised => nameof(CountersinkThroughHoleRaised);
        public static string PlainHole => nameof(PlainHole);
        public static string PlainHoleRaised => nameof(PlainHoleRaised);
        public static string PlainThroughHole => nameof(PlainThroughHole);
        public static string PlainThroughHoleRaised => nameof(PlainThroughHoleRaised);
    }
}
