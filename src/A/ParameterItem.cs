namespace A
{
    /// <summary>One column's weight of a table of 013's tabs: 024's Weight.</summary>
    public class ParameterItem : App.Commands.Weight
    {
        public ParameterItem(double width) : base(width)
        {
        }
    }
}
