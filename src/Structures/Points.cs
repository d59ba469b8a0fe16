namespace Structures
{
    /// <summary>
    /// Settings of the fixed distance method: the step, the side it is measured from, an offset and
    /// the distances kept free at both ends.
    /// </summary>
    public class Points
    {
        private double length = 300d;
        private DistributionMode mode = DistributionMode.Variable;
        private double offset;
        private double minDistance;
        private double maxDistance;

        public double GetLength() => length;

        public void SetLength(double value) => length = value;

        public DistributionMode GetMode() => mode;

        public void SetMode(DistributionMode value) => mode = value;

        public double GetOffset() => offset;

        public void SetOffset(double value) => offset = value;

        public double GetMinDistance() => minDistance;

        public void SetMinDistance(double value) => minDistance = value;

        public double GetMaxDistance() => maxDistance;

        public void SetMaxDistance(double value) => maxDistance = value;
    }
}
