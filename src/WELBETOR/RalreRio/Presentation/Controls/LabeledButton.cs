using System.Windows.Controls;

namespace WELBETOR.RalreRio.Presentation.Controls
{
    /// <summary>
    /// The presentation library's button that 006's anchor-plate settings control places under its
    /// text: a WPF button; its callers set none of its members.
    /// </summary>
    public class LabeledButton : Button
    {
    }
}
