namespace App.Fragments
{
    /// <summary>The edit command's name of a host parameter's value (a post legend's size: GetValue() = Value).</summary>
    public static class ParameterNames
    {
        public static double GetValue(this TFlex.Model.Parameter parameter) => parameter.Value;
    }
}
