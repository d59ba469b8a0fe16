using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace App.Extrusion
{
    /// <summary>
    /// One segment of a bend as its store keeps it (049's BendOperation): its
    /// index, the fragments it joins, how it is joined to the one before, the angles it is cut by, and its curve before
    /// and after trimming.
    /// </summary>
    public class LcsEntry
    {
        private readonly int index;
        private readonly List<uint> ids = new List<uint>();
        private readonly EndAngles angles = new EndAngles();
        private C.CircleCurveHelper originalCurve;
        private C.CircleCurveHelper trimmedCurve;
        private BaseInterval originalInterval;
        private BaseInterval trimmedInterval;

        public LcsEntry(int index, IEnumerable<uint> ids, JoinMode joinType)
        {
            this.index = index;
            this.ids.AddRange(ids);
            JoinType = joinType;
        }

        internal JoinMode JoinType { get; set; }

        public int GetIndex() => index;

        public IReadOnlyList<uint> GetIds() => ids;

        public void AddId(uint id) => ids.Add(id);

        public JoinMode GetJoinType() => JoinType;

        public EndAngles GetAngles() => angles;

        public C.CircleCurveHelper GetOriginalCurve() => originalCurve;

        public C.CircleCurveHelper GetTrimmedCurve() => trimmedCurve;

        public BaseInterval GetOriginalInterval() => originalInterval;

        public BaseInterval GetTrimmedInterval() => trimmedInterval;

        public void SetOriginal(BaseInterval interval) => originalInterval = interval;

        public void SetOriginal(C.CircleCurveHelper curve) => originalCurve = curve;

        public void SetTrimmed(BaseInterval interval) => trimmedInterval = interval;

        public void SetTrimmed(C.CircleCurveHelper curve) => trimmedCurve = curve;
    }
}
