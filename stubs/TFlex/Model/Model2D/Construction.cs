// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model2D
{
    public class Construction : ModelObject
    {
        public Construction(Document document) : base(document)
        {
        }

        public Page Page { get; set; }
    }
}
