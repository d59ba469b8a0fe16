// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex
{
    public class LibraryGroup
    {
        public string Name { get; set; }
    }
}
