namespace App.Settings
{
    /// <summary>The two sizes of a command's icon: 16 and 32 pixels.</summary>
    internal enum ParameterKind
    {
        Small = 16,
        Large = 32,
    }
}
