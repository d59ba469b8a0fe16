using App.Controls;
using F;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace H
{
    /// <summary>
    /// Writes the stairs' values into the variables of a placed fragment (its callers
    /// hand a number as a Parameter and a text as an AttributeValue; the writes are 024's FragmentExtensions).
    /// A name the fragment has no variable for is not written (the write says so).
    /// </summary>
    public static class FragmentWriter
    {
        /// <summary>Writes the number; false when the fragment has no variable of that name.</summary>
        public static bool SetVariable(Fragment3D fragment, string name, Parameter value)
        {
            bool found = fragment.HasVariable(name);
            fragment.SetRealVariable(name, ParameterExtensions.GetDoubleValue(value));
            return found;
        }

        /// <summary>Writes the text; false when the fragment has no variable of that name.</summary>
        public static bool SetVariable(Fragment3D fragment, string name, AttributeValue value)
        {
            bool found = fragment.HasVariable(name);
            fragment.SetTextVariable(name, value.Text);
            return found;
        }

        public static bool A(Fragment3D fragment, string name, Parameter value) => SetVariable(fragment, name, value);

        public static bool A(Fragment3D fragment, string name, AttributeValue value) => SetVariable(fragment, name, value);
    }
}
