// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>Colours of a page (colour indexes).</summary>
    public class PageColors
    {
        public int BackgroundColor { get; set; }

        public int GridColor { get; set; }

        public bool SetColors { get; set; }

        public void Assign(PageColors other)
        {
            BackgroundColor = other.BackgroundColor;
            GridColor = other.GridColor;
            SetColors = other.SetColors;
        }
    }
}
