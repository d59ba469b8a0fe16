// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    /// <summary>A document's links to other files.</summary>
    public class FileLinks
    {
        /// <summary>How often the links that are not up to date were refreshed.</summary>
        public int Refreshes { get; private set; }

        public void RefreshNonActual() => Refreshes++;

        /// <summary>How often all links were refreshed.</summary>
        public int FullRefreshes { get; private set; }

        public void RefreshAll() => FullRefreshes++;
    }
}
