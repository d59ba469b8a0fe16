/*
 * Holds one label text. CopyFrom copies another text's switches, size and value onto this one, and
 * the source it is given must not be null.
 */
using TFlex.Model;

namespace App.ExternalImport
{
    /// <summary>One text of a label: its three switches, its size and its value.</summary>
    internal class LabelText
    {
        public ToggleState FirstToggle { get; set; }

        public ToggleState SecondToggle { get; set; }

        public ToggleState ThirdToggle { get; set; }

        public Parameter Size { get; } = new Parameter(0.0);

        public string Value { get; set; }

        public void CopyFrom(LabelText other)
        {
            FirstToggle = other.FirstToggle;
            SecondToggle = other.SecondToggle;
            ThirdToggle = other.ThirdToggle;
            // Size has no setter, so it is filled in place. It takes the source's variable, or the
            // source's number when there is no variable.
            ValueWriter.Assign(Size, other.Size);
            Value = other.Value;
        }
    }
}
