namespace App.ExternalImport
{
    /// <summary>A label switch as the label fragment stores it (0 off, 1 on).</summary>
    internal enum ToggleState
    {
        Off = 0,
        On = 1
    }
}
