using System.Collections.Generic;
using System.Globalization;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace j
{
    /// <summary>
    /// A property of a plug-in operation handed to what the operation builds
    /// (049's bends and hole pattern bind their properties into the connector parameters of the coordinate systems they
    /// place fragments by, and into the variables of their fragments). The property is named; it is handed on under its
    /// code (its own name until one is set, and any further names added), as a number or as a text.
    /// </summary>
    public class AttributeBinding : IVariableSource
    {
        private readonly string property;
        private readonly ExternalOperation operation;
        private readonly List<string> targets = new List<string>();
        private string code;
        private bool isText;

        public AttributeBinding(string property, ExternalOperation operation)
        {
            this.property = property;
            this.operation = operation;
            code = property;
        }

        public void SetCode(string value) => code = value;

        public void A(string value) => SetCode(value);

        public void SetIsText(bool value) => isText = value;

        /// <summary>Hands the property on under one more name.</summary>
        public void Add(string name) => targets.Add(name);

        private IEnumerable<string> Names()
        {
            yield return code;
            foreach (string name in targets)
                if (name != code)
                    yield return name;
        }

        private double Real() => operation?.GetRealProperty(property) ?? 0.0;

        private string Text() => operation?.GetTextProperty(property) ?? string.Empty;

        /// <summary>Sets the coordinate system's connector parameters to the property's value.</summary>
        public void Attach(LCS lcs)
        {
            if (lcs == null)
                return;
            ConnectorParameters parameters = lcs.ChangeConnectorParameters();
            foreach (string name in Names())
            {
                if (isText)
                    parameters.SetTextValue(name, Text());
                else
                    parameters.SetRealValue(name, new Parameter(Real()));
            }
        }

        public void A(LCS lcs) => Attach(lcs);

        /// <summary>Sets the fragment's variables of the property's names to its value (those the fragment has).</summary>
        public void Apply(Fragment3D fragment)
        {
            if (fragment == null)
                return;
            foreach (string name in Names())
            {
                FragmentVariableValue value = fragment.GetVariableValue(name, true);
                if (value == null)
                    continue;
                if (isText)
                    value.TextValue = Text();
                else
                    value.RealValue = new Parameter(Real());
            }
        }

        /// <summary>The property's value as an expression.</summary>
        public string GetExpression() => isText ? "\"" + Text() + "\"" : Real().ToString("R", CultureInfo.InvariantCulture);
    }
}
