/*
 * In-memory Binding for a name with no model counterpart, returned by BindingFactory when no
 * variable or usable connector value is found. Setters only store values here and getters return
 * them; nothing reaches a document.
 */
using App.Commands;

namespace App.Controls
{
    public class UnboundBinding : Binding
    {
        private readonly string key;
        /// <summary>
        /// Holds whatever was last set, so GetText returns null until SetText is called.
        /// </summary>
        private string text;
        private TFlex.Model.Parameter parameter;
        private TFlex.Model.Variable variable;
        private readonly object source;
        private bool isReal;
        private bool isText;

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

        public TFlex.Model.Parameter GetParameter()
        {
            return this.parameter;
        }

        public void SetParameter(TFlex.Model.Parameter parameter)
        {
            this.parameter = parameter;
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
            return this.source;
        }

        public bool IsReal()
        {
            return this.isReal;
        }

        private void SetIsReal(bool value)
        {
            this.isReal = value;
        }

        public bool IsText()
        {
            return this.isText;
        }

        private void SetIsText(bool value)
        {
            this.isText = value;
        }

        /// <summary>
        /// Parameter starts at positive infinity, unlike the NaN a ConnectorParameterBinding
        /// returns for a missing entry. Text, variable and source start null, and both kind flags
        /// start false.
        /// </summary>
        public UnboundBinding(string key)
        {
            this.SetParameter(new TFlex.Model.Parameter(double.PositiveInfinity));
            this.key = key;
        }
    }
}
