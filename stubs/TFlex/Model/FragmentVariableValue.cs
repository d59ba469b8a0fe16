// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>The value a fragment gives to one variable of its source document.</summary>
    public class FragmentVariableValue
    {
        private double realValue;
        private string textValue = string.Empty;

        public FragmentVariableValue(string name, bool isText, double realValue, string textValue)
        {
            Name = name;
            IsText = isText;
            this.realValue = realValue;
            this.textValue = textValue ?? string.Empty;
        }

        public string Name { get; }

        /// <summary>What the variable is (its name).</summary>
        public FragmentVariableInfo Info => new FragmentVariableInfo(Name);

        public bool IsText { get; }

        public bool IsReal => !IsText;

        public bool IsValueFromConnector { get; set; }

        /// <summary>True when the variable is an external variable of the fragment's source document (the values a fragment gives are those: true unless set otherwise).</summary>
        public bool IsExternal { get; set; } = true;

        public Variable AttachedVariable { get; set; }

        public Parameter RealValue
        {
            get => AttachedVariable != null ? new Parameter(AttachedVariable) : new Parameter(realValue);
            set
            {
                AttachedVariable = value?.Variable;
                realValue = value?.Value ?? 0.0;
            }
        }

        public string TextValue
        {
            get => AttachedVariable != null ? AttachedVariable.TextValue : textValue;
            set
            {
                AttachedVariable = null;
                textValue = value ?? string.Empty;
            }
        }
    }
}
