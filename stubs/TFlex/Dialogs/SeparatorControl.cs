// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>A separating line between controls.</summary>
    public class SeparatorControl : BaseControl
    {
        public SeparatorControl()
        {
        }

        public SeparatorControl(string name) : base(name)
        {
        }

        public double MinHeight { get; set; }

        public bool AutoAddLabelColon { get; set; } = true;

        public string Label { get; set; }
    
        public LabelPosition LabelPosition { get; set; }
}
}
