using System;

namespace G
{
    /// <summary>
    /// Full is value 0, so a TrimMode that is never set reads as Full.
    /// </summary>
    public enum TrimMode
    {
        Full,
        Partial,
    }
}
