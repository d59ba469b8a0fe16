namespace A
{
    /// <summary>
    /// A placed fragment's variables (049's arc bend reads and sets its
    /// fragment's offset and sweep variables through it).
    /// </summary>
    public static class FeatureFactory
    {
        /// <summary>The fragment's variable of that name (to change it when asked); one that holds nothing when the fragment has none.</summary>
        public static FeatureVariable GetVariable(TFlex.Model.Model3D.Fragment3D fragment, string name, bool forChange, bool reserved, bool withConnector)
        {
            return new FeatureVariable(fragment?.GetVariableValue(name, forChange, withConnector));
        }
    }
}
