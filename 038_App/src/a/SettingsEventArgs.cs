using System;

namespace a
{
    /// <summary>The objects of a panel's list changed (written for the build from its callers in 039's trim window).</summary>
    public class SettingsEventArgs : EventArgs
    {
    }
}
