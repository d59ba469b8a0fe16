namespace App.Reports
{
    /// <summary>A fragment variable's value as ParameterReader reads it: whether the fragment has the variable, and its value.</summary>
    public class ParameterResult
    {
        public ParameterResult(bool success, TFlex.Model.Parameter parameter)
        {
            Success = success;
            Parameter = parameter;
        }

        public bool Success { get; }

        public TFlex.Model.Parameter Parameter { get; }
    }
}
