namespace App.Codes
{
    /// <summary>The kinds of operation the fill command lets the user pick (see SelectionRules).</summary>
    internal enum SelectionResult
    {
        None,
        Fragment,
        Body,
        Sheet,
        Path,
    }
}
