namespace App.Reports
{
    /// <summary>Reads a fragment's variable by name through 056's AttributeFinder (same arguments).</summary>
    public static class ParameterReader
    {
        public static ParameterResult Read(TFlex.Model.Model3D.Fragment3D fragment, string name, bool forChange, bool reserved, bool withConnector)
        {
            A.ParameterValue value = A.AttributeFinder.GetFragmentVariableValue(fragment, name, forChange, reserved, withConnector);
            return new ParameterResult(value.HasValue(), value.GetParameter());
        }
    }
}
