// Stand-in of the CAD host's API (see README).
namespace TFlex.Command
{
    /// <summary>A separator between automenu buttons.</summary>
    public class SeparatorButton : Button
    {
        public SeparatorButton() : base(Style.Normal)
        {
        }
    }
}
