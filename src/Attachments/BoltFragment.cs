namespace Attachments
{
    /// <summary>
    /// The bolt array fragment of a connection: one hole per section (the first section's hole, then one per section of
    /// parts), and the angle of the assembly's major axis.
    /// </summary>
    public class BoltFragment
    {
        private readonly HoleEntry[] holes;
        private double majorAxisAngle;

        public BoltFragment(HoleEntry[] holes, double majorAxisAngle)
        {
            this.holes = holes;
            this.majorAxisAngle = majorAxisAngle;
        }

        /// <summary>The holes, by section.</summary>
        public HoleEntry[] GetHoles() => holes;

        /// <summary>The angle of the assembly's major axis.</summary>
        public double GetMajorAxisAngle() => majorAxisAngle;

        /// <summary>Sets the angle of the assembly's major axis.</summary>
        public void SetMajorAxisAngle(double value) => majorAxisAngle = value;
    }
}
