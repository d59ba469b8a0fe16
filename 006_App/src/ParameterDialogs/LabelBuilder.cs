using System;

namespace J
{
    /// <summary>
    /// A box the railing builders mark a place with in the preview (FragmentBuilder's post places, the connector
    /// builder's leaders): its kind, width and height (SetKind/A(kind), SetWidth/A(width), SetHeight/a(height)), made
    /// into a profile value (ToValue) whose section has those sizes, which the preview's decorations outline
    /// (App.Fragments.DecorationBuilder draws a profile by its section's width and height).
    /// </summary>
    public class LabelBuilder
    {
        private LabelKind kind;
        private double width;
        private double height;

        public void SetKind(LabelKind value) => kind = value;

        public void SetWidth(double value) => width = value;

        public void SetHeight(double value) => height = value;

        public void A(LabelKind value) => SetKind(value);

        public void A(double value) => SetWidth(value);

        public void a(double value) => SetHeight(value);

        /// <summary>The box as a profile value: a section of the label's kind with its width and height.</summary>
        public ParameterValue ToValue()
        {
            string name = kind.ToString();
            var section = new global::Status.SteelSection(0, Guid.Empty, name)
            {
                Description = new global::Status.SectionDescription(name, name, string.Empty, global::Status.StatusCode.Other),
                Dimensions = new global::Status.SectionDimensions(height, width, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0),
            };
            return new ParameterValue(section, null);
        }
    }
}
