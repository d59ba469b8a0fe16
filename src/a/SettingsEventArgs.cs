using System;

namespace a
{
    /// <summary>The objects of a panel's list in 039's trim window changed.</summary>
    public class SettingsEventArgs : EventArgs
    {
    }
}
