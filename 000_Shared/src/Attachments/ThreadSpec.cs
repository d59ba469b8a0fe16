using States;
using TFlex.Model;

namespace Attachments
{
    /// <summary>
    /// The thread of a bolted connection's mark (written from 018's callers): its diameter, and whether the mark is
    /// active in the mating-part build.
    /// </summary>
    public class ThreadSpec
    {
        private readonly Parameter diameter = new Parameter(0);
        private ActiveState state;

        /// <summary>The thread diameter.</summary>
        public Parameter e() => diameter;

        /// <summary>Whether the mark takes part in the build.</summary>
        public ActiveState g() => state;
    }
}
