using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace I
{
    /// <summary>
    /// A value the railing builders hand to a fragment's variable of that name (GetName()): a number (GetValue(), set by
    /// A(value)/SetValue), a text (GetText(), set by B(text)/SetText) or an expression (GetExpression(), set by SetExpression(text)), whichever was set
    /// last. Apply/A(document, fragment, values) writes the values into the fragment's variables.
    /// </summary>
    public class FragmentConnection
    {
        private readonly string name;
        private double number;
        private string text;
        private string expression;

        public FragmentConnection(string name)
        {
            this.name = name;
        }

        public string GetName() => name;

        public double GetValue() => number;

        public string GetText() => text;

        public string GetExpression() => expression;

        public void A(double value)
        {
            number = value;
            text = null;
            expression = null;
        }

        public void SetValue(double value) => A(value);

        public void B(string value)
        {
            text = value;
            expression = null;
        }

        public void SetText(string value) => B(value);

        public void SetExpression(string value)
        {
            expression = value;
            text = null;
        }

        /// <summary>Writes each value into the fragment's variable of its name; variables the fragment lacks are left.</summary>
        public static void Apply(Fragment3D fragment, List<FragmentConnection> values)
        {
            if (fragment == null || values == null)
                return;
            foreach (FragmentConnection value in values)
            {
                FragmentVariableValue variable = fragment.GetVariableValue(value.name, true);
                if (variable == null)
                    continue;
                if (!string.IsNullOrEmpty(value.expression))
                    variable.RealValue = new Parameter(new Variable(fragment.Document) { Expression = value.expression });
                else if (value.text != null)
                    variable.TextValue = value.text;
                else
                    variable.RealValue = new Parameter(value.number);
            }
        }

        /// <summary>Writes the values into the fragment's variables and rebuilds the fragment in its document.</summary>
        public static void A(Document document, Fragment3D fragment, List<FragmentConnection> values)
        {
            Apply(fragment, values);
            fragment?.Regenerate(false);
        }

        /// <summary>The same, under the name BendLineBuilder's posts use.</summary>
        public static void Apply(Document document, Fragment3D fragment, List<FragmentConnection> values) => A(document, fragment, values);
    }
}
