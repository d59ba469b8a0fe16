namespace J
{
    /// <summary>
    /// An arc the arc bend found to an end plane, with the placement solved there
    /// (049's arc bend finds these forward and backward and makes its arc from one).
    /// </summary>
    public class ArcCandidate : f.ArcCurve
    {
        private readonly G.ArcSolution solution;

        public ArcCandidate(G.ArcSolution solution, G.ArcKind kind, C.CircleCurveHelper circle, C.CurveHit start, TFlex.Model.Model3D.Geometry.BasePlane plane) : base(kind, circle, start, plane)
        {
            this.solution = solution;
        }

    }
}
