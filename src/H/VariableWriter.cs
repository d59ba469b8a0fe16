using TFlex.Model;
using TFlex.Model.Model3D;

namespace H
{
    /// <summary>
    /// Writes values into a fragment's variables. A variable the fragment's file does not have is left
    /// alone.
    /// </summary>
    internal static class VariableWriter
    {
        public static void SetVariable(Fragment3D fragment, string name, Parameter value)
        {
            FragmentVariableValue variable = fragment.GetVariableValue(name, true);
            if (variable != null)
                variable.RealValue = value;
        }

        public static void SetVariable(Fragment3D fragment, string name, App.Dialogs.TextParameter value)
        {
            FragmentVariableValue variable = fragment.GetVariableValue(name, true);
            if (variable != null)
                variable.TextValue = value.ToString();
        }
    }
}
