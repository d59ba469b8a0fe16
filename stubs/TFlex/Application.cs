// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using TFlex.Model;

namespace TFlex
{
    public static class Application
    {
        public static void ShowHelp() { }
        public static Document ActiveDocument { get; set; }
    }
}
