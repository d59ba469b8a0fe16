using System.Drawing;

namespace I
{
    /// <summary>
    /// How a railing part is drawn as a preview (DecorationBuilder's decorations): its main colour (the outlines of its
    /// ends: A(colour), SetPrimaryColor, SetFillColor) and its second colour (the lines along it: a(colour),
    /// SetSecondaryColor, SetBorderColor), whether it is filled (A(flag), SetFilled) and whether the decorations shown
    /// before are dropped (SetRemoveExisting), under both names the railing code calls.
    /// </summary>
    public class DecorationStyle
    {
        private Color primaryColor = Color.Red;
        private Color secondaryColor = Color.Red;
        private bool filled;
        private bool removeExisting;

        public Color GetPrimaryColor() => primaryColor;

        public Color GetSecondaryColor() => secondaryColor;

        public void A(Color color) => primaryColor = color;

        public void SetPrimaryColor(Color color) => primaryColor = color;

        public void SetFillColor(Color color) => primaryColor = color;

        public void a(Color color) => secondaryColor = color;

        public void SetSecondaryColor(Color color) => secondaryColor = color;

        public void SetBorderColor(Color color) => secondaryColor = color;

        public void A(bool value) => filled = value;

        public void SetFilled(bool value) => filled = value;

        public void SetRemoveExisting(bool value) => removeExisting = value;
    }
}
