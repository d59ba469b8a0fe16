namespace A
{
    /// <summary>A fragment's variable as FeatureFactory hands it out: set, and read as a parameter (0 when the fragment has no such variable).</summary>
    public class FeatureVariable
    {
        private readonly TFlex.Model.FragmentVariableValue value;

        public FeatureVariable(TFlex.Model.FragmentVariableValue value)
        {
            this.value = value;
        }

        public void SetValue(TFlex.Model.Parameter parameter)
        {
            if (value != null)
                value.RealValue = parameter;
        }

        public TFlex.Model.Parameter GetValue() => value?.RealValue ?? new TFlex.Model.Parameter(0.0);
    }
}
