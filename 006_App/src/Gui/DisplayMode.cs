using System;

namespace Gui
{
    public enum DisplayMode
    {
        Standard,
        Custom,
    }
}
