using TFlex.Model;
using TFlex.Model.Model3D;

namespace MetalImport
{
    /// <summary>
    /// Writes the import's values into a fragment's external variables; a variable the fragment's file does not have is
    /// left out.
    /// </summary>
    internal static class FragmentHelper
    {
        public static void WriteProperty(Fragment3D fragment, string name, string value)
        {
            FragmentVariableValue variable = fragment.GetVariableValue(name, true);
            if (variable != null)
            {
                variable.TextValue = value;
            }
        }

        /// <summary>
        /// A real value; the unit names the unit the value is given in.
        /// </summary>
        public static void WriteProperty(Fragment3D fragment, string name, double value, string unit)
        {
            FragmentVariableValue variable = fragment.GetVariableValue(name, true);
            if (variable != null)
            {
                variable.RealValue = new Parameter(value);
            }
        }

        /// <summary>
        /// Makes the fragment a user-defined feature, so that its associated parameters can be edited.
        /// </summary>
        public static void SetUdf(Fragment3D fragment)
        {
            fragment.IsUDF = true;
        }

        /// <summary>
        /// Drops the material set on the fragment itself, so that the material written to its variables applies.
        /// </summary>
        public static void ClearMaterialName(Fragment3D fragment)
        {
            fragment.MaterialName = null;
        }
    }
}
