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

        public double Length { get => beamLength.Value; set => beamLength.Value = value; }

        public LinearDistributeOption LinearDistributeOption { get; } = new LinearDistributeOption();

        private bool isMirrored;

        /// <summary>
        /// Sets mirroring: a mirrored row is measured from the end of the path instead of its start.
        /// </summary>
        public void SetMirrored(bool mirror) => isMirrored = mirror;

        // What the direction command gives the row: the document the beams are
        // made in, the line they are laid along, the direction they stand in and its normal, the plane distances are
        // projected on, and the objects shown with the preview; and what the calculation gives: the positions along the
        // line, the beams' points and axes, and the decorations drawn for them.
        private readonly TFlex.Model.Document document;
        private IDirectionOperation operation;
        private TFlex.Model.Model3D.Geometry.BaseDirection direction = new TFlex.Model.Model3D.Geometry.Direction(0, 0, 1);
        private TFlex.Model.Model3D.Geometry.Direction normal = new TFlex.Model.Model3D.Geometry.Direction(1, 0, 0);
        private TFlex.Model.Model3D.Geometry.Plane plane;
        private readonly TFlex.Model.Parameter beamLength = new TFlex.Model.Parameter(0);
        private readonly System.Collections.Generic.List<TFlex.Model.ModelObject> previewObjects = new System.Collections.Generic.List<TFlex.Model.ModelObject>();
        private double[] positions = new double[0];
        private TFlex.Model.Model3D.Geometry.Point3D[] points = new TFlex.Model.Model3D.Geometry.Point3D[0];
        private TFlex.Model.Model3D.Geometry.Direction[] tangents = new TFlex.Model.Model3D.Geometry.Direction[0];
        private TFlex.Model.Model3D.Geometry.Point3D[] beamStarts = new TFlex.Model.Model3D.Geometry.Point3D[0];
        private TFlex.Model.Model3D.Geometry.Point3D[] beamEnds = new TFlex.Model.Model3D.Geometry.Point3D[0];
        private TFlex.Model.Model3D.Visual.Decoration[] beamDecorations = new TFlex.Model.Model3D.Visual.Decoration[0];
        private TFlex.Model.Model3D.Visual.Decoration[] pointDecorations = new TFlex.Model.Model3D.Visual.Decoration[0];

        public DistributionParameters()
        {
        }

        /// <summary>A row whose beams are made in the document.</summary>
        public DistributionParameters(TFlex.Model.Document document)
        {
            this.document = document;
        }

        /// <summary>The distance settings, with their change events and the closed state of the line.</summary>
        public LinearDistributeOption f() => LinearDistributeOption;

        /// <summary>The direction the beams stand in from the line.</summary>
        public void SetDirection(TFlex.Model.Model3D.Geometry.BaseDirection value)
        {
            if (value != null)
                direction = value;
        }

        public TFlex.Model.Model3D.Geometry.Direction GetDirection() => new TFlex.Model.Model3D.Geometry.Direction(direction).NormalizedVector();

        /// <summary>The normal of the beams' direction: the axis their section's width lies on.</summary>
        public void SetNormal(TFlex.Model.Model3D.Geometry.Direction value) => normal = value;

        /// <summary>The line the row is laid along; a closed line has no ends.</summary>
        public void SetOperation(IDirectionOperation value)
        {
            operation = value;
            LinearDistributeOption.A(value != null && value.IsClosed());
        }

        /// <summary>The plane the beams' points are projected on when distances are projected.</summary>
        public void SetPlane(TFlex.Model.Model3D.Geometry.Plane value) => plane = value;

        /// <summary>The beams' length as a parameter.</summary>
        public TFlex.Model.Parameter GetLengthParameter() => beamLength;

        public double D() => Rotation;

        public bool d() => ContourTrace;

        /// <summary>Where the rotation handle stands: the start of the line, or the origin without one.</summary>
        public TFlex.Model.Model3D.Geometry.Point3D GetRotationHandlePoint() => operation?.GetPoint(0) ?? new TFlex.Model.Model3D.Geometry.Point3D(0, 0, 0);

        /// <summary>Calculates the positions of the beams along the line, in document units as the row's settings give them.</summary>
        public void CalculatePositions()
        {
            positions = operation == null ? new double[0] : GetPositions(operation.GetLength() / global::a.UnitScale.GetUnitToMeter(document));
        }

        /// <summary>The beams' points on the line and the line's direction there, projected on the plane when distances are projected.</summary>
        public void CalculatePoints()
        {
            points = new TFlex.Model.Model3D.Geometry.Point3D[positions.Length];
            tangents = new TFlex.Model.Model3D.Geometry.Direction[positions.Length];
            for (int index = 0; index < positions.Length; index++)
            {
                var point = operation.GetPoint(positions[index] * global::a.UnitScale.GetUnitToMeter(document));
                if (LinearDistributeOption.ProjectDistances && plane != null)
                {
                    var planeNormal = plane.Normal.NormalizedVector();
                    point = point - planeNormal * ((point - plane.Origin) * planeNormal);
                }
                points[index] = point;
                tangents[index] = operation.GetTangent(positions[index] * global::a.UnitScale.GetUnitToMeter(document));
            }
        }

        /// <summary>
        /// The beams' axes: from each point along the beams' direction (reversed when inverse) by their length (given in
        /// the document's units, run in model units).
        /// </summary>
        public void CalculateAxes()
        {
            var axis = GetDirection();
            if (IsInverse)
                axis = -axis;
            beamStarts = new TFlex.Model.Model3D.Geometry.Point3D[points.Length];
            beamEnds = new TFlex.Model.Model3D.Geometry.Point3D[points.Length];
            for (int index = 0; index < points.Length; index++)
            {
                beamStarts[index] = points[index];
                beamEnds[index] = beamStarts[index] + axis * (Length * global::a.UnitScale.GetUnitToMeter(document));
            }
        }

        /// <summary>Clears the objects shown with the preview.</summary>
        public void ClearPreviewObjects() => previewObjects.Clear();

        public void AddPreviewObject(TFlex.Model.ModelObject value)
        {
            if (value != null)
                previewObjects.Add(value);
        }

        /// <summary>Builds the preview: a line for each beam and a point where each stands on the line.</summary>
        public void BuildPreview()
        {
            beamDecorations = new TFlex.Model.Model3D.Visual.Decoration[beamStarts.Length];
            pointDecorations = new TFlex.Model.Model3D.Visual.Decoration[points.Length];
            for (int index = 0; index < beamStarts.Length; index++)
                beamDecorations[index] = new TFlex.Model.Model3D.Visual.DecorationLine(null, Display(beamStarts[index]), Display(beamEnds[index]));
            for (int index = 0; index < points.Length; index++)
                pointDecorations[index] = new TFlex.Model.Model3D.Visual.DecorationPoint(null, Display(points[index]));
        }

        private static TFlex.Model.Model3D.FloatVector Display(TFlex.Model.Model3D.Geometry.Point3D point) => new TFlex.Model.Model3D.FloatVector((float)point.X, (float)point.Y, (float)point.Z);

        public TFlex.Model.Model3D.Visual.Decoration[] GetBeamDecorations() => beamDecorations;

        public TFlex.Model.Model3D.Visual.Decoration[] GetPointDecorations() => pointDecorations;

        /// <summary>
        /// Makes the row's beams in the document: a fragment of the beam's profile for each beam, with its material and its
        /// length variable (a straight beam's, in document units) the beams' length, fixed by a coordinate system at the
        /// beam's start whose X axis runs along the beam and whose Z axis along the line, turned about the beam by the
        /// rotation (degrees).
        /// </summary>
        public System.Collections.Generic.IEnumerable<TFlex.Model.Model3D.Fragment3D> CreateFragments(TFlex.Model.Document target)
        {
            var fragments = new System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D>();
            for (int index = 0; index < beamStarts.Length; index++)
            {
                var axisX = (beamEnds[index] - beamStarts[index]).NormalizedVector();
                var axisZ = tangents[index] ?? normal;
                var angle = Rotation * System.Math.PI / 180;
                axisZ = (axisZ * System.Math.Cos(angle) + axisX.CrossProduct(axisZ) * System.Math.Sin(angle)).NormalizedVector();
                var lcs = new TFlex.Model.Model3D.LCS(target);
                lcs.Geometry.Origin = beamStarts[index];
                lcs.Geometry.DirectionX = new TFlex.Model.Model3D.Geometry.ModelDirection(axisX);
                lcs.Geometry.DirectionZ = new TFlex.Model.Model3D.Geometry.ModelDirection(axisZ);
                lcs.Geometry.DirectionY = new TFlex.Model.Model3D.Geometry.ModelDirection(axisZ.CrossProduct(axisX));
                var fragment = new TFlex.Model.Model3D.Fragment3D(BeamProfile?.Profile?.FilePath, target)
                {
                    MaterialName = BeamProfile?.Material
                };
                var length = fragment.GetVariableValue(global::D.FeatureHandle.LengthVariable, true);
                if (length != null)
                    length.RealValue = Length;
                fragment.FixByFragmentLCS(null, lcs);
                fragments.Add(fragment);
            }
            return fragments;
        }

        /// <summary>
        /// Positions of the beams along a line of the given length, by the chosen distance method: variable distance
        /// spreads equal steps no longer than the largest step; fixed distance steps by the set step from the free
        /// distance at the start (plus the offset) up to the free distance at the end; beam count spreads that many beams
        /// over equal steps, the row starting at the start index. The ends of the line take beams only when
        /// DistributeToEnds is set (fixed distance places them by its own free distances); a closed line's end is its
        /// start, so it takes no beam there twice.
        /// </summary>
        public double[] GetPositions(double pathLength)
        {
            const double tolerance = 1e-9;
            var result = new System.Collections.Generic.List<double>();
            var option = LinearDistributeOption;
            if (pathLength <= 0)
                return result.ToArray();

            switch (option.Type)
            {
                case global::I.DistanceSettings.DistanceMethod.VariableDistance:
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
                        result.Add(index * step);
                    }
                    break;
                }
                case global::I.DistanceSettings.DistanceMethod.FixedDistance:
                {
                    var fixedOption = option.FixedDistributeDistance;
                    double step = fixedOption.GetLength();
                    double first = fixedOption.GetMinDistance() + fixedOption.GetOffset();
                    double last = pathLength - fixedOption.GetMaxDistance();
                    for (double position = first; position <= last + tolerance; position += step)
                    {
                        result.Add(position);
                        if (step <= 0)
                            break;
                    }
                    break;
                }
                case global::I.DistanceSettings.DistanceMethod.BeamCount:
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
                        result.Add(position);
                    }
                    break;
                }
            }

            if (option.IsClosed && result.Count > 1 && System.Math.Abs(result[result.Count - 1] - pathLength) <= tolerance && System.Math.Abs(result[0]) <= tolerance)
                result.RemoveAt(result.Count - 1);

            if (isMirrored)
            {
                result.Reverse();
                for (int index = 0; index < result.Count; index++)
                    result[index] = pathLength - result[index];
            }

            return result.ToArray();
        }
    }
}
