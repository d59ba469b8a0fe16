using System;

namespace l
{
    /// <summary>A change the spiral stair's editor tells its command of (the base or the axis taken off it).</summary>
    public class ChangeEventArgs : EventArgs
    {
    }
}
