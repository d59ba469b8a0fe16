// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex
{
    public class ObjectEventArgs : EventArgs
    {
    }
}
