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
        StickyPropertyPalette = 256,
        RestartOnExit = 512,
        AutoRepeat = 1024,
        Dialog = 2048,
        Callback = 4096,
        Default = None
    }
}
