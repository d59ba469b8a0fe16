namespace App.ReportEngine
{
    /// <summary>What the bill of materials dialog hands back: the chosen items' table and the report settings.</summary>
    public class ExportData
    {
        public ExportData(ItemTable table, ReportSettingsViewModel settings)
        {
            Table = table;
            Settings = settings;
        }

        public ItemTable Table { get; }

        public ReportSettingsViewModel Settings { get; }
    }
}
