/*
 * Maps each FourthChoiceKind to the display label used for the mode combo box items. Any kind
 * without its own case, such as Unknown, falls back to the enum member's name.
 */
using E;
using g;

namespace AnchorPlate
{
    public partial class ParameterPanel2
    {
        internal static class LabelFormatter
        {
            internal static string GetModeLabel(FourthChoiceKind code)
            {
                switch (code)
                {
                    case FourthChoiceKind.None:
                        return Strings2.gP();
                    case FourthChoiceKind.First:
                        return Strings2.iN();
                    case FourthChoiceKind.Second:
                        return Strings2.IV();
                    case FourthChoiceKind.Third:
                        return Strings2.gb();
                    default:
                        // Reached only by kinds not listed above; ToString gives the member name,
                        // or the number if the value is undefined.
                        return code.ToString();
                }
            }
        }
    }
}
