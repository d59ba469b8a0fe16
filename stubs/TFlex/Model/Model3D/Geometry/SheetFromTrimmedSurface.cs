// Stand-in of the CAD host's API (see README).

using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>Makes a sheet body from a surface trimmed by loops of wires; running it without a surface or lumps fails.</summary>
    public class SheetFromTrimmedSurface
    {
        /// <summary>A piece of the sheet: its bounding loops, under an id.</summary>
        public class Lump
        {
            /// <summary>A bounding loop: a wire body, under an id.</summary>
            public class Loop
            {
                public Loop(Body wire, uint id)
                {
                    this.wire = wire;
                    this.id = id;
                }

                private readonly Body wire;

                private readonly uint id;

                internal Body Wire => wire;
            }

            public Lump(Loop[] loops, uint id)
            {
                this.loops = loops;
                this.id = id;
            }

            private readonly Loop[] loops;

            internal Loop[] Loops => loops;

            private readonly uint id;
        }

        private readonly ModelObject owner;

        private readonly BaseSurface surface;

        private readonly Lump[] lumps;

        public SheetFromTrimmedSurface(ModelObject owner, BaseSurface surface, Lump[] lumps)
        {
            this.owner = owner;
            this.surface = surface;
            this.lumps = lumps ?? new Lump[0];
        }

        /// <summary>A generator for a plug-in's operation.</summary>
        public SheetFromTrimmedSurface(ProxyObject owner, BaseSurface surface, Lump[] lumps) : this((ModelObject)null, surface, lumps)
        {
            forOperation = true;
        }

        private readonly bool forOperation;

        /// <summary>The loops' points laid on the surface (projected when it is a plane).</summary>
        private IEnumerable<BasePoint3D> SheetPoints()
        {
            BasePlane plane = (surface as BasePlaneSurface)?.Plane;
            foreach (Lump lump in lumps)
                foreach (Lump.Loop loop in lump.Loops)
                    foreach (BasePoint3D point in loop.Wire.Points)
                        yield return plane != null ? plane.PointProjection(point) : point;
        }

        /// <summary>The sheet made by Run.</summary>
        public Body[] Result { get; private set; } = new Body[0];

        public bool Run()
        {
            bool made = surface != null && lumps.Length > 0;
            Result = made ? new[] { forOperation ? new Body(SheetPoints()) : new Body() } : new Body[0];
            return made;
        }
    }
}
