using System;

namespace Gui
{
    public enum ExitCode
    {
        Normal,
        Child,
        Transfer,
        Pending,
    }
}
