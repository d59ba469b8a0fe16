// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    public class Variable : ModelObject
    {
        public Variable(Document document, string name, double value) : base(document) { Name = name; Expression = value.ToString(System.Globalization.CultureInfo.InvariantCulture); RealValue = value; }
        public Variable(Document document, string name, string expression) : base(document) { Name = name; Expression = expression; }
        public string Expression { get; set; }
        public double RealValue { get; set; }
    }
}
