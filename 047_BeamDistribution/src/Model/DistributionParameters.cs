namespace BeamDistribution
{
    /// <summary>
    /// Settings of a linear beam row: rotation and direction flags, the beam, its length and the
    /// distance settings.
    /// </summary>
    public class DistributionParameters
    {
        public bool IsAutoRotationEnabled { get; set; }

        public bool IsInverse { get; set; }

        public bool ContourTrace { get; set; }

        public double Rotation { get; set; }

        public PointValue Point { get; set; }

        public PointValue BeamProfile { get; set; }

        public double Length { get; set; }

        public double MountOffset { get; set; }

        public LinearDistributeOption LinearDistributeOption { get; } = new LinearDistributeOption();

        private bool isMirrored;

        /// <summary>
        /// Sets mirroring: a mirrored row is measured from the end of the path instead of its start.
        /// </summary>
        public void B(bool mirror) => isMirrored = mirror;

        /// <summary>
        /// Positions of the beams along a path of the given length, by the chosen distance method:
        /// variable distance spreads equal steps no longer than the largest step; fixed distance
        /// steps by the set step from the free distance at the start (plus the offset) up to the
        /// free distance at the end; beam count spreads that many beams over equal steps, the row
        /// starting at the start index. The ends of the path take beams only when DistributeToEnds is
        /// set (fixed distance places them by its own free distances).
        /// </summary>
        public double[] GetPositions(double pathLength)
        {
            const double tolerance = 1e-9;
            var positions = new System.Collections.Generic.List<double>();
            var option = LinearDistributeOption;
            if (pathLength <= 0)
                return positions.ToArray();

            switch (option.Type)
            {
                case I.DistanceSettings.DistanceMethod.VariableDistance:
                {
                    double maxStep = option.VariableDistributeDistance.GetBasePoint();
                    int steps = maxStep > 0 ? (int)System.Math.Ceiling(pathLength / maxStep - tolerance) : 1;
                    if (steps < 1)
                        steps = 1;
                    double step = pathLength / steps;
                    for (int index = 0; index <= steps; index++)
                    {
                        if (!option.DistributeToEnds && (index == 0 || index == steps))
                            continue;
                        positions.Add(index * step);
                    }
                    break;
                }
                case I.DistanceSettings.DistanceMethod.FixedDistance:
                {
                    var fixedOption = option.FixedDistributeDistance;
                    double step = fixedOption.GetLength();
                    double first = fixedOption.GetMinDistance() + fixedOption.GetOffset();
                    double last = pathLength - fixedOption.GetMaxDistance();
                    for (double position = first; position <= last + tolerance; position += step)
                    {
                        positions.Add(position);
                        if (step <= 0)
                            break;
                    }
                    break;
                }
                case I.DistanceSettings.DistanceMethod.BeamCount:
                {
                    int count = option.BeamCountDistributeDistance.GetCount();
                    if (count < 1)
                        break;
                    double step = option.DistributeToEnds
                        ? (count > 1 ? pathLength / (count - 1) : 0)
                        : pathLength / (count + 1);
                    double start = option.BeamCountDistributeDistance.GetStartIndex();
                    for (int index = 0; index < count; index++)
                    {
                        double position = (option.DistributeToEnds ? index : index + 1) * step + start;
                        if (position > pathLength + tolerance)
                            break;
                        positions.Add(position);
                    }
                    break;
                }
            }

            if (isMirrored)
            {
                positions.Reverse();
                for (int index = 0; index < positions.Count; index++)
                    positions[index] = pathLength - positions[index];
            }

            return positions.ToArray();
        }
    }
}
