/*
 * Binding over a document variable found by BindingFactory. Numeric reads and writes, and the kind
 * flags, go to the variable, while text is kept only in this object.
 */
using App.Commands;

namespace App.Controls
{
    internal class VariableBinding : Binding
    {
        private readonly string key;
        private string text;
        private TFlex.Model.Variable variable;

        public string GetKey()
        {
            return this.key;
        }

        public string GetText()
        {
            return this.text;
        }

        public void SetText(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Requires a non-null variable; BindingFactory creates this type only when a matching
        /// variable was found.
        /// </summary>
        public TFlex.Model.Parameter GetParameter()
        {
            return new TFlex.Model.Parameter(this.GetVariable().RealValue);
        }

        /// <summary>
        /// Copies only parameter.Value, so a variable tied to the passed parameter is not attached.
        /// </summary>
        public void SetParameter(TFlex.Model.Parameter parameter)
        {
            this.GetVariable().RealValue = parameter.Value;
        }

        public TFlex.Model.Variable GetVariable()
        {
            return this.variable;
        }

        public void SetVariable(TFlex.Model.Variable variable)
        {
            this.variable = variable;
        }

        public object GetSource()
        {
            return this.GetVariable();
        }

        public bool IsReal()
        {
            return this.GetVariable().IsReal;
        }

        public bool IsText()
        {
            return this.GetVariable().IsText;
        }

        public VariableBinding(TFlex.Model.Variable variable, string key)
        {
            this.SetVariable(variable);
            this.key = key;
        }
    }
}
