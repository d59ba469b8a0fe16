using System;

namespace App.Fragments.Railings
{
    /// <summary>A railing panel's manipulator changed (006's own; in a namespace of its own as 038's App.Fragments reads
    /// the host's ManipulatorEventArgs).</summary>
    public class ManipulatorEventArgs : EventArgs
    {
    }
}
