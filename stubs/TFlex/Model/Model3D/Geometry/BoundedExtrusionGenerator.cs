// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>
    /// Makes a solid by pushing a sheet along a direction up to two bounding surfaces; running it without a sheet, a
    /// direction or both bounds fails.
    /// </summary>
    public class BoundedExtrusionGenerator
    {
        /// <summary>A surface the extrusion ends at.</summary>
        public class Bound
        {
            /// <summary>Which side of the bound the extrusion keeps.</summary>
            public enum SideType
            {
                Auto,
                Manual
            }

            public Bound(bool forward, BaseSurface surface, bool trim, int side, SideType sideType)
            {
                Forward = forward;
                Surface = surface;
                Trim = trim;
                Side = side;
                Type = sideType;
            }

            public bool Forward { get; }

            public BaseSurface Surface { get; }

            public bool Trim { get; }

            public int Side { get; }

            public SideType Type { get; }
        }

        private readonly BaseDirection direction;

        private readonly Body sheet;

        public BoundedExtrusionGenerator(ProxyObject owner, BaseDirection direction, Body sheet, Bound first, Bound second)
        {
            this.direction = direction;
            this.sheet = sheet;
            First = first;
            Second = second;
        }

        public Bound First { get; }

        public Bound Second { get; }

        /// <summary>The sheet's points moved along the direction onto each bound (a plane), else kept.</summary>
        private System.Collections.Generic.IEnumerable<BasePoint3D> Solid()
        {
            foreach (BasePoint3D point in sheet.Points)
                foreach (Bound bound in new[] { First, Second })
                    yield return ((bound.Surface as BasePlaneSurface)?.Plane.LineIntersection(new Axis(point, direction))) ?? point;
        }

        /// <summary>The solid made by Run.</summary>
        public Body[] Result { get; private set; } = new Body[0];

        public bool Run()
        {
            bool made = sheet != null && direction != null && First?.Surface != null && Second?.Surface != null;
            Result = made ? new Body[] { new ProxyOperation.TexturedBody(Solid()) } : new Body[0];
            return made;
        }
    }
}
