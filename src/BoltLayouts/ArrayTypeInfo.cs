namespace BoltLayouts
{
    /// <summary>
    /// What the layout drawing shows of the field being edited (used by the parameter
    /// editor and the layout panel): a() the name of the focused field, which the drawing highlights (the editor sets
    /// it on entering a field and puts the default back on leaving), and the way it is shown, Normal or Highlighted
    /// (BoltOptions.DrawingStyles), whose form A() names.
    /// </summary>
    public class ArrayTypeInfo
    {
        private string field = string.Empty;
        private int style = BoltOptions.DrawingStyles.Normal;

        public string a() => this.field;

        public void a(string value) => this.field = value ?? string.Empty;

        public void A(int value) => this.style = value;

        public string A() => this.style == BoltOptions.DrawingStyles.Highlighted ? BoltOptions.DrawingStyles.ZO : BoltOptions.DrawingStyles.Zr;
    }
}
