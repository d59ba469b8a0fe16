namespace f
{
    /// <summary>An arc of the arc bend to an end plane, run one way (049's arc bend).</summary>
    public class ArcCurve : C.CircularCurve
    {
        private readonly G.ArcKind kind;

        public ArcCurve(G.ArcKind kind, C.CircleCurveHelper circle, C.CurveHit start, TFlex.Model.Model3D.Geometry.BasePlane plane) : base(circle, start, plane)
        {
            this.kind = kind;
        }

        /// <summary>Which way it runs.</summary>
        public G.ArcKind GetKind() => kind;
    }
}
