// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>Properties of a page.</summary>
    public class PageProperties
    {
        public PageColors PageColors { get; } = new PageColors();
    }
}
