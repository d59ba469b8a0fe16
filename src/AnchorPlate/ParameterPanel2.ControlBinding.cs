/*
 * Holds the pieces belonging to one numeric input row: its NumericField, its Parameter, its
 * GridRow and two strings. CreateRow fills one instance per field and stores it keyed by that
 * field. CreateGroups later reads the field, both strings and the parameter back out to wire the
 * field's event handlers. GetParameter uses the stored Parameter to answer lookups by field.
 */
using A;
using a;
using TFlex.Model;

namespace AnchorPlate
{
    public partial class ParameterPanel2
    {
        private class ControlBinding
        {
            private NumericField binding;

            private string tooltip;

            private string valueText;

            private Parameter parameterValue;

            private GridRow row;

            public NumericField GetBinding()
            {
                return binding;
            }

            public void SetBinding(NumericField value)
            {
                binding = value;
            }

            public string GetTooltip()
            {
                return tooltip;
            }

            public void SetTooltip(string value)
            {
                tooltip = value;
            }

            public string GetValueText()
            {
                return valueText;
            }

            public void SetValueText(string value)
            {
                valueText = value;
            }

            public Parameter GetParameterValue()
            {
                return parameterValue;
            }

            public void SetParameterValue(Parameter value)
            {
                parameterValue = value;
            }

            public GridRow GetRow()
            {
                return row;
            }

            public void SetRow(GridRow value)
            {
                row = value;
            }
        }
    }
}
