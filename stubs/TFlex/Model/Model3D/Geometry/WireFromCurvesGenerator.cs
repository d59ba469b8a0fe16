// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>Makes a wire body from curve segments; running it without segments fails.</summary>
    public class WireFromCurvesGenerator
    {
        /// <summary>A curve over a range of its parameter, under an id.</summary>
        public class Segment
        {
            public Segment(BaseCurve curve, BaseInterval interval, uint id)
            {
                this.curve = curve;
                this.interval = interval;
                this.id = id;
            }

            private readonly BaseCurve curve;

            private readonly BaseInterval interval;

            private readonly uint id;

            /// <summary>The segment's start and end points.</summary>
            internal IEnumerable<BasePoint3D> Ends()
            {
                yield return curve.Eval(interval.Start);
                yield return curve.Eval(interval.End);
            }
        }

        private readonly ModelObject owner;

        private readonly Segment[] segments;

        public WireFromCurvesGenerator(ModelObject owner, Segment[] segments)
        {
            this.owner = owner;
            this.segments = segments ?? new Segment[0];
        }

        /// <summary>A generator for a plug-in's operation.</summary>
        public WireFromCurvesGenerator(ProxyObject owner, Segment[] segments) : this((ModelObject)null, segments)
        {
            forOperation = true;
        }

        private readonly bool forOperation;

        /// <summary>The wire made by Run.</summary>
        public Body[] Result { get; private set; } = new Body[0];

        public bool Run()
        {
            Result = segments.Length == 0 ? new Body[0] : new[] { forOperation ? new Body(System.Linq.Enumerable.SelectMany(segments, s => s.Ends())) : new Body() };
            return segments.Length > 0;
        }
    }
}
