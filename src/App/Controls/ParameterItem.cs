/*
 * Item stored in a numeric input's entry. It holds the parameter given at registration, which
 * OnValueChanged passes to ParameterExtensions.ReadFromControl.
 */
using App.Commands;

namespace App.Controls
{
    public class ParameterItem : ItemBase
    {
        private TFlex.Model.Parameter parameter;

        public ParameterItem(TFlex.Model.Parameter parameter)
        {
            this.SetParameter(parameter);
        }

        public TFlex.Model.Parameter GetParameter()
        {
            return this.parameter;
        }

        public void SetParameter(TFlex.Model.Parameter parameter)
        {
            this.parameter = parameter;
        }
    }
}
