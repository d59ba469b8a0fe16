namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.BoreHoleConfig
{
    /// <summary>
    /// The hole panel's captions and combo-box entries (the window's Configuration.Labels as
    /// properties), hidden strings: each gives its own name.
    /// </summary>
    internal static class Labels
    {
        public static string BoreHoleConfigurationTypeComboBox_CounterBoreOneLevel => nameof(BoreHoleConfigurationTypeComboBox_CounterBoreOneLevel);
        public static string BoreHoleConfigurationTypeComboBox_FromFactory => nameof(BoreHoleConfigurationTypeComboBox_FromFactory);
        public static string BoreHoleDiameterName_Operational => nameof(BoreHoleDiameterName_Operational);
        public static string BoreHoleDiameterName_Standard => nameof(BoreHoleDiameterName_Standard);
        public static string BoreHoleTypeComboBox_Closed => nameof(BoreHoleTypeComboBox_Closed);
        public static string BoreHoleTypeComboBox_Through => nameof(BoreHoleTypeComboBox_Through);
        public static string IsChanging => nameof(IsChanging);
    }
}
