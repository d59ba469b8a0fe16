// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    public class View
    {
        /// <summary>How often the view was asked to redraw (the stand-in has no screen to draw on).</summary>
        public int RedrawCount { get; private set; }

        public void Redraw() => RedrawCount++;
    }
}
