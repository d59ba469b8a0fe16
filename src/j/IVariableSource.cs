namespace j
{
    /// <summary>Something a variable's expression can follow (049's bend makes its fragments' suppression follow its own).</summary>
    public interface IVariableSource
    {
        string GetExpression();
    }
}
