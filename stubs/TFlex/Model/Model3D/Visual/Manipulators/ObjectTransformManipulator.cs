// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D.Visual.Manipulators
{
    public class ObjectTransformManipulator : IDisposable
    {
        private Object3D target;
        public bool UseDynamicEditor { get; set; }
        public bool Visible { get; set; }
        private Object3D parentObject;
        public event EventHandler<ModificationEnqueuedEventArgs> ModificationEnqueued;
        public event EventHandler<ModificationCommitedEventArgs> ModificationCommited;
        public void SetObject(Object3D obj) { target = obj; }
        public void SetParentObject(Object3D parent) { parentObject = parent; }

        /// <summary>The orientation of the manipulated object: an LCS gives its own frame, anything else the global one.</summary>
        public void GetOrientation(bool global, ref Point3D origin, ref Direction directionX, ref Direction directionY, ref Direction directionZ)
        {
            LCSGeometry g = (target as LCS)?.Geometry;
            origin = g != null ? new Point3D(g.Origin) : new Point3D(0, 0, 0);
            directionX = g != null ? new Direction(g.DirectionX) : new Direction(1, 0, 0);
            directionY = g != null ? new Direction(g.DirectionY) : new Direction(0, 1, 0);
            directionZ = g != null ? new Direction(g.DirectionZ) : new Direction(0, 0, 1);
        }

        public void Dispose() { Visible = false; }
    }
}
