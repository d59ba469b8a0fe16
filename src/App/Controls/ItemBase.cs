namespace App.Controls
{
    /// <summary>
    /// Base of the values cached for a registered dialog control (text, selection, parameter).
    /// </summary>
    public abstract class ItemBase
    {
    }
}
