/*
 * Declares two enums whose first member, Unspecified, holds the default value zero.
 */
namespace Enumerations
{
    public enum ChoiceKind
    {
        Unspecified,
        Primary,
        Secondary
    }

    public enum StepKind
    {
        Unspecified,
        First,
        Second
    }
}
