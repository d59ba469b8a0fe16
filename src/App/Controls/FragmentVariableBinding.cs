/*
 * Binding that reads and writes a fragment's variable value directly, so every get returns the
 * live value and every set changes it. Writes of a parameter or variable first switch off taking
 * the value from the connector; a text write leaves that flag as it is.
 */
using App.Commands;

namespace App.Controls
{
    internal class FragmentVariableBinding : Binding
    {
        private TFlex.Model.FragmentVariableValue variableValue;
        /// <summary>
        /// Kept only to be returned by GetKey; it is not used for any lookup.
        /// </summary>
        private string key;

        public string GetKey()
        {
            return this.key;
        }

        public string GetText()
        {
            return this.ReadText();
        }

        public void SetText(string text)
        {
            this.WriteText(text);
        }

        public TFlex.Model.Parameter GetParameter()
        {
            return this.ReadParameter();
        }

        public void SetParameter(TFlex.Model.Parameter parameter)
        {
            this.WriteParameter(parameter);
        }

        public TFlex.Model.Variable GetVariable()
        {
            return this.ReadVariable();
        }

        public void SetVariable(TFlex.Model.Variable variable)
        {
            this.WriteVariable(variable);
        }

        /// <summary>
        /// Returns the wrapped fragment value itself, so its type tells callers which kind of
        /// source backs this binding.
        /// </summary>
        public object GetSource()
        {
            return this.variableValue;
        }

        public bool IsReal()
        {
            return this.variableValue.IsReal;
        }

        public bool IsText()
        {
            return this.variableValue.IsText;
        }

        private string ReadText()
        {
            return this.variableValue.TextValue;
        }

        private void WriteText(string text)
        {
            this.variableValue.TextValue = text;
        }

        private TFlex.Model.Parameter ReadParameter()
        {
            return this.variableValue.RealValue;
        }

        /// <summary>
        /// As in WriteVariable, the connector flag is cleared first. A parameter tied to a variable
        /// attaches that variable instead of storing a number, and any other parameter is stored as
        /// RealValue. Example: a parameter built from a plain number sets RealValue, while one
        /// built from a variable sets AttachedVariable.
        /// </summary>
        private void WriteParameter(TFlex.Model.Parameter parameter)
        {
            if (this.variableValue.IsValueFromConnector)
            {
                this.variableValue.IsValueFromConnector = false;
            }
            if (parameter.Variable != null)
            {
                this.variableValue.AttachedVariable = parameter.Variable;
                return;
            }
            this.variableValue.RealValue = parameter;
        }

        private TFlex.Model.Variable ReadVariable()
        {
            return this.variableValue.AttachedVariable;
        }

        /// <summary>
        /// Writing first clears the flag that takes the value from the connector, so the attached
        /// variable is not overridden by the connector afterwards.
        /// </summary>
        private void WriteVariable(TFlex.Model.Variable variable)
        {
            if (this.variableValue.IsValueFromConnector)
            {
                this.variableValue.IsValueFromConnector = false;
            }
            this.variableValue.AttachedVariable = variable;
        }

        /// <summary>
        /// Neither argument is checked, and a null variableValue throws on first use.
        /// </summary>
        public FragmentVariableBinding(TFlex.Model.FragmentVariableValue variableValue, string key)
        {
            this.variableValue = variableValue;
            this.key = key;
        }
    }
}
