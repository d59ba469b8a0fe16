// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Visual.Manipulators
{
    /// <summary>A manipulator's handle was let go.</summary>
    public class ManipulatorEventArgs : EventArgs
    {
    }
}
