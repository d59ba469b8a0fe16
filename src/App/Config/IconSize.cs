namespace App.Config
{
    /// <summary>The sizes VectorMath loads and scales icons to; Default stands for 24 by 24.</summary>
    public enum IconSize
    {
        Default,
        Size16,
        Size20,
        Size24,
        Size32,
        Size40,
        Size48,
        Size64,
        Size96,
        Size128,
        Size256
    }
}
