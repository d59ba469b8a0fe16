using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Extrusion
{
    /// <summary>Writes values into a fragment's variables of those names (those the fragment has) (049's hole pattern).</summary>
    public static class ParameterWriter
    {
        public static void Write(Fragment3D fragment, string name, AttributeValue value)
        {
            FragmentVariableValue variable = fragment?.GetVariableValue(name, true);
            if (variable != null)
                variable.TextValue = value?.Text;
        }

        public static void Write(Fragment3D fragment, string name, Parameter value)
        {
            FragmentVariableValue variable = fragment?.GetVariableValue(name, true);
            if (variable != null)
                variable.RealValue = value;
        }
    }
}
