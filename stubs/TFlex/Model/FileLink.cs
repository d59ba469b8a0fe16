// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    public class FileLink : ModelObject
    {
        public FileLink(Document document, string filePath) : base(document) { FilePath = filePath; }
        public string FilePath { get; set; }
    }
}
