using TFlex.Model;
using TFlex.Model.Model3D;

namespace RalreRio.Commands.Lcs
{
    /// <summary>A fragment's variable as a parameter, as the placement command reads it: its value, or null when the fragment has no variable of that name.</summary>
    public static class FragmentVariables
    {
        public static Parameter Find(Fragment3D fragment, string name, bool forChange, string[] alternatives)
        {
            FragmentVariableValue value = fragment?.GetVariableValue(name, forChange);
            return value?.RealValue;
        }
    }
}
