using System.Collections.Generic;

namespace WELBETOR.RalreRio.Plugins.Beams
{
    /// <summary>
    /// The profile whose parameters the trim table lists (written for the build from its callers).
    /// </summary>
    public class ObjectFilter
    {
        public List<ObjectEventArgs> Parameters { get; set; } = new List<ObjectEventArgs>();
    }
}
