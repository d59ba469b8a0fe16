// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Dialogs
{
    public class BaseControl
    {
        public bool IsVisible { get; set; } = true;
        public bool IsEnabled { get; set; } = true;
    }
}
