namespace Attachments
{
    /// <summary>
    /// The assembly operation a bolted connection is placed in, as far as the mating-part builder reads it: the angle of
    /// its major axis (0 until an assembly sets it).
    /// </summary>
    public class AssemblyAxis
    {
        private double majorAxisAngle;

        /// <summary>The angle of the major axis.</summary>
        public double GetMajorAxisAngle() => majorAxisAngle;
    }
}
