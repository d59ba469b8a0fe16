using TFlex.Model.Model3D;

namespace A
{
    /// <summary>
    /// Hands out handles on a fragment's variables by name.
    /// </summary>
    public static class ParameterFactory
    {
        /// <summary>The handle on the fragment's variable (to change it when forChange).</summary>
        public static ParameterHandle CreateHandle(Fragment3D fragment, string name, bool forChange, bool withConnector, bool create)
        {
            return new ParameterHandle(fragment, name, forChange);
        }
    }
}
