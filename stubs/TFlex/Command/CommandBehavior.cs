// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Command
{
    [Flags]
    public enum CommandBehavior
    {
        None = 0,
        Selectable = 1,
        Playback = 2,
        TransactionReady = 4,
        NoConstraints = 8,
        Interactive = 16,
        EditObjectsBefore = 32,
        Synchronized = 64,
        DesignateObjectAtStart = 128,
        AutoRepeat = 256,
        Dialog = 512,
        Callback = 1024,
        Default = None
    }
}
