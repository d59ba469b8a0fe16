namespace App.Dialogs
{
    /// <summary>
    /// Values run from 0 to 2 in declared order, so Left is the default.
    /// </summary>
    public enum Alignment2
    {
        Left,
        Center,
        Right,
    }
}
