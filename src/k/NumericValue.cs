using TFlex.Model;

namespace k
{
    /// <summary>The value a parameter field of the grating preset edits (024's ParameterItem): A() its parameter.</summary>
    public class NumericValue
    {
        private readonly App.Controls.ParameterItem item;

        public NumericValue(App.Controls.ParameterItem item)
        {
            this.item = item;
        }

        public Parameter A() => item.GetParameter();
    }
}
