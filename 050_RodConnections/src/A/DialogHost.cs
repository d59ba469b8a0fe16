namespace A
{
    /// <summary>A grid of dialog rows as the rod-connection panels hold it (024's GridTable; their ControlBuilder builds one).</summary>
    public class DialogHost : App.Controls.GridTable
    {
    }
}
