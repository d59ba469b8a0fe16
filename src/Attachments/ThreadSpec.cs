using States;
using TFlex.Model;

namespace Attachments
{
    /// <summary>
    /// The thread of a bolted connection's mark: its diameter, and whether the mark is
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

        /// <summary>Sets whether the mark takes part in the build (040's bolt array reads its own bolt's thread so).</summary>
        public void A(ActiveState value) => state = value;

        /// <summary>040's name of the mark's state: threaded into the part, or through a clearance hole.</summary>
        public ActiveState Kind => state;

        /// <summary>040's name of the thread diameter.</summary>
        public Parameter Diameter => diameter;
    }
}
