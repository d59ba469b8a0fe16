using App.Controls;
using F;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace H
{
    /// <summary>
    /// Writes the stairs' values into the variables of a placed fragment (written for the build from its callers,
    /// which hand a number as a Parameter and a text as an AttributeValue; the writes are 024's FragmentExtensions).
    /// A name the fragment has no variable for is not written.
    /// </summary>
    public static class FragmentWriter
    {
        public static void SetVariable(Fragment3D fragment, string name, Parameter value)
        {
            fragment.SetRealVariable(name, ParameterExtensions.GetDoubleValue(value));
        }

        public static void SetVariable(Fragment3D fragment, string name, AttributeValue value)
        {
            fragment.SetTextVariable(name, value.Text);
        }

        public static void A(Fragment3D fragment, string name, Parameter value) => SetVariable(fragment, name, value);

        public static void A(Fragment3D fragment, string name, AttributeValue value) => SetVariable(fragment, name, value);
    }
}
