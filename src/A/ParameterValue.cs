using TFlex.Model;

namespace A
{
    /// <summary>
    /// A variable value of a fragment, as AttributeFinder finds it.
    /// </summary>
    public class ParameterValue
    {
        private readonly FragmentVariableValue value;

        public ParameterValue(FragmentVariableValue value)
        {
            this.value = value;
        }

        /// <summary>Gives the variable the parameter: its number, or its link to a variable.</summary>
        public virtual void Set(Parameter parameter)
        {
            value.RealValue = parameter;
        }

        /// <summary>Gives a text variable the text (nothing when there is no variable).</summary>
        public virtual void Set(string text)
        {
            if (value != null)
                value.TextValue = text;
        }

        /// <summary>Whether the fragment has the variable.</summary>
        public bool HasValue()
        {
            return value != null;
        }

        /// <summary>The variable's number as a parameter, linked to the document variable when it has one (0 when there is no variable).</summary>
        public virtual Parameter GetParameter()
        {
            return value != null ? value.RealValue : new Parameter(0);
        }

        /// <summary>The document variable the value is linked to; null when it holds a plain number or there is no variable.</summary>
        public virtual Variable GetVariable()
        {
            return value?.AttachedVariable;
        }

        /// <summary>The value itself: the text of a text variable, else its number (null when there is no variable).</summary>
        public virtual object GetValue()
        {
            if (value == null)
                return null;
            return value.IsText ? (object)value.TextValue : value.RealValue.Value;
        }

        /// <summary>Whether the fragment has the variable and it is a text variable.</summary>
        public bool IsText()
        {
            return value != null && value.IsText;
        }

        /// <summary>Whether the fragment has the variable and it holds a number.</summary>
        public bool IsReal()
        {
            return value != null && value.IsReal;
        }

        /// <summary>The text of a text variable (null when there is no variable).</summary>
        public string GetText()
        {
            return value?.TextValue;
        }
    }
}
