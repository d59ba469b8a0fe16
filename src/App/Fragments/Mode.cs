namespace App.Fragments
{
    /// <summary>
    /// The plugin's option set for mode, with two values.
    /// </summary>
    public enum Mode
    {
        Mode0,
        Mode1,
    }
}
