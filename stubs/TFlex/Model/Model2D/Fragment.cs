// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Model.Model2D
{
    /// <summary>A fragment (an inserted document) on a 2D page, with values given to that document's variables.</summary>
    public class Fragment : Object2D
    {
        private List<FragmentVariableValue> variableValues;

        public Fragment(Document document) : base(document)
        {
        }

        public string FilePath { get; }

        public override TFlex.Drawing.Rectangle BoundRect => new TFlex.Drawing.Rectangle();

        /// <summary>The value given to the source document's variable of that name, or null.</summary>
        public FragmentVariableValue GetVariableValue(string name, bool forChange)
        {
            if (variableValues == null)
            {
                string path = Application.FindPathName(FilePath) ?? FilePath;
                Document source = Application.Documents.FirstOrDefault(d => d != Document && string.Equals(d.FileName, path, StringComparison.OrdinalIgnoreCase));
                variableValues = source == null
                    ? new List<FragmentVariableValue>()
                    : source.GetVariables().Select(v => new FragmentVariableValue(v.Name, v.IsText, v.IsReal ? v.RealValue : 0.0, v.IsText ? v.TextValue : null)).ToList();
            }
            return variableValues.FirstOrDefault(v => v.Name == name);
        }
    }
}
