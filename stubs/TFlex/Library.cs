// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex
{
    public class Library
    {
        public string Name { get; set; }

        /// <summary>The folder of the library's files.</summary>
        public string FullPath { get; set; }
    }
}
