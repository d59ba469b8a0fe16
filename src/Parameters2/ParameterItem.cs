using TFlex.Model;

namespace Parameters2
{
    /// <summary>
    /// A parameter a favourite keeps: created from a value, read and written through Value.
    /// </summary>
    public class ParameterItem : Parameter
    {
        public ParameterItem(double value) : base(value)
        {
        }
    }
}
