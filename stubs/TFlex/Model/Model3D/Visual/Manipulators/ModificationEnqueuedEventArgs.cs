// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Visual.Manipulators
{
    public class ModificationEnqueuedEventArgs : EventArgs
    {
    }
}
