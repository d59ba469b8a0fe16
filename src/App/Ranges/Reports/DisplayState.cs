// The report-format DisplayState (FastenerEnumMappings' ToHeadKind pair);
// App.Ranges.DisplayState is the pattern mode of ViewController, App.Ranges.Legacy's the corner pairings.
namespace App.Ranges.Reports
{
    /// <summary>
    /// Report format; the values follow App.Dialogs.ReportFormat, which it maps to by name.
    /// </summary>
    public enum DisplayState : int
    {
        Text = 1,
        Html = 2,
        Csv = 3,
        Xml = 4,
    }
}
