namespace a
{
    /// <summary>An option's check cell: the check cell under the options panel's name.</summary>
    public class OptionCheckBox : CheckParameterControl
    {
        public OptionCheckBox(string name, bool isChecked) : base(name, isChecked)
        {
        }
    }
}
