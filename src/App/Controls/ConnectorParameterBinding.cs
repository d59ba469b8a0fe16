/*
 * Binding over one named entry of a connector's parameter collection. The entry's position is
 * looked up once in the constructor; reads go by that position and writes go by name. Every member
 * first checks the position, so a name not found gives default reads (a default text, NaN, null,
 * false) and ignored writes.
 */
using App.Commands;

namespace App.Controls
{
    internal class ConnectorParameterBinding : Binding
    {
        private readonly string name;
        private readonly TFlex.Model.ConnectorParameters parameters;
        /// <summary>
        /// Result of Find at construction. It is readonly and not looked up again.
        /// </summary>
        private readonly int index;

        public string GetName()
        {
            return this.name;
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
        /// Returns the whole collection, not the single entry.
        /// </summary>
        public object GetSource()
        {
            return this.parameters;
        }

        public bool IsReal()
        {
            return this.IsIndexValid() && this.parameters.IsReal(this.index);
        }

        public bool IsText()
        {
            return this.IsIndexValid() && this.parameters.IsText(this.index);
        }

        private string ReadText()
        {
            if (this.IsIndexValid())
            {
                return this.parameters.GetTextValue(this.index);
            }
            return Resources2.Labels.DefaultText();
        }

        private void WriteText(string text)
        {
            if (this.IsIndexValid())
            {
                this.parameters.SetTextValue(this.name, text);
            }
        }

        private TFlex.Model.Parameter ReadParameter()
        {
            if (this.IsIndexValid())
            {
                return new TFlex.Model.Parameter(this.parameters.GetRealValue(this.index));
            }
            return new TFlex.Model.Parameter(double.NaN);
        }

        /// <summary>
        /// A parameter tied to a variable, with a variable already in the slot, copies only the
        /// Expression into that existing variable. A parameter tied to a variable, with none in the
        /// slot, stores a new Parameter wrapping that variable. Otherwise only the plain numeric
        /// Value is stored.
        /// </summary>
        private void WriteParameter(TFlex.Model.Parameter parameter)
        {
            if (!this.IsIndexValid())
            {
                return;
            }
            if (parameter.Variable != null)
            {
                TFlex.Model.Variable variable = this.parameters.GetVariable(this.index);
                if (variable != null)
                {
                    variable.Expression = parameter.Variable.Expression;
                    return;
                }
                this.parameters.SetRealValue(this.name, new TFlex.Model.Parameter(parameter.Variable));
                return;
            }
            this.parameters.SetRealValue(this.name, parameter.Value);
        }

        private TFlex.Model.Variable ReadVariable()
        {
            if (this.IsIndexValid())
            {
                return this.parameters.GetVariable(this.index);
            }
            return null;
        }

        /// <summary>
        /// A real slot receives the variable wrapped in a Parameter, and a text slot receives the
        /// variable itself. A slot of neither kind is left unchanged.
        /// </summary>
        private void WriteVariable(TFlex.Model.Variable variable)
        {
            if (!this.IsIndexValid())
            {
                return;
            }
            if (this.parameters.IsReal(this.index))
            {
                this.parameters.SetRealValue(this.name, new TFlex.Model.Parameter(variable));
                return;
            }
            if (this.parameters.IsText(this.index))
            {
                this.parameters.SetTextValue(this.name, variable);
            }
        }

        public ConnectorParameterBinding(TFlex.Model.ConnectorParameters parameters, string name)
        {
            this.parameters = parameters;
            this.name = name;
            this.index = this.parameters.Find(this.name);
        }

        /// <summary>
        /// Valid only for 0 &lt;= index &lt; Count, so a negative index from Find, or any index
        /// into an empty collection, fails the check.
        /// </summary>
        private bool IsIndexValid()
        {
            return this.index >= 0 && this.index < this.parameters.Count && this.parameters.Count > 0;
        }
    }
}
