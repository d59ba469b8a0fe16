using TFlex.Model;

namespace ParameterModel
{
    /// <summary>
    /// The values of the bolt dialogs' parameters as the layout drawing and the fields show them:
    /// a count as it is, a parameter's value (in the document's millimetres), and an edited
    /// field's parameter written back into the model's parameter, value and variable both.
    /// </summary>
    public static class UnitConverter
    {
        public static int A(int count) => count;

        public static double B(Parameter parameter) => parameter == null ? 0d : parameter.Value;

        public static void A(Parameter target, Parameter edited)
        {
            if (target == null || edited == null)
                return;
            target.Variable = edited.Variable;
            target.Value = edited.Value;
        }
    }
}
