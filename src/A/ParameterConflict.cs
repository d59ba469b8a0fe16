namespace A
{
    /// <summary>
    /// What AttributeFinder gives for a name the fragment has no variable of: setting it changes nothing.
    /// </summary>
    public class ParameterConflict : ParameterValue
    {
        public ParameterConflict() : base(null)
        {
        }

        public override void Set(TFlex.Model.Parameter parameter)
        {
        }
    }
}
