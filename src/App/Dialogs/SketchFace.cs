/*
 * Describes a sketch face through two plane frames sharing one origin, a set of edge intersectors,
 * and three flags. IsLocked raises LockChanged, while IsFlipped and IsVisible both raise Changed;
 * each fires only when the new value differs from the old one and after the field is updated,
 * passing the face itself as sender. The constructor seeds IsFlipped from IsReversed directly, so
 * no event fires during construction. CopyHandlersTo lets another face gain the subscribers of
 * this one, and AlignNormal rewrites the primary plane's normal from two profile frames.
 */
using System.Collections.Generic;

using TFlex.Model.Model3D.Geometry;

namespace App.Dialogs
{
    public class SketchFace
    {

        private App.Config.PlaneAnchor secondaryFrame;

        public App.Config.PlaneAnchor SecondaryFrame { get { return this.secondaryFrame; } }

        /// <summary>
        /// Starts unlocked; only the IsLocked setter changes it.
        /// </summary>
        private bool isLocked = false;

        public bool IsLocked
        {
            get { return this.isLocked; }
            set
            {
                var changed = false;
                if (value != this.isLocked)
                {
                    changed = true;
                }
                this.isLocked = value;
                if (changed && this.LockChanged != null)
                {
                    this.LockChanged(this);
                }
            }
        }

        public delegate void LockChangedHandler(object p0);

        public event LockChangedHandler LockChanged;

        private App.Config.PlaneIntersector anchorEdge;

        public App.Config.PlaneIntersector AnchorEdge
        {
            get { return this.anchorEdge; }
            set { this.anchorEdge = value; }
        }

        /// <summary>
        /// Starts visible, unlike the other flags, which start false or come from the constructor.
        /// </summary>
        private bool isVisible = true;

        private App.Config.PlaneAnchor primaryFrame;

        public App.Config.PlaneAnchor PrimaryFrame { get { return this.primaryFrame; } }

        private App.Config.PlaneIntersector lastEdge;

        public App.Config.PlaneIntersector LastEdge { get { return this.lastEdge; } }

        private App.Config.PlaneIntersector startEdge;

        public App.Config.PlaneIntersector StartEdge { get { return this.startEdge; } }

        private App.Config.PlaneIntersector extraEdge;

        public App.Config.PlaneIntersector ExtraEdge { get { return this.extraEdge; } }

        private System.Collections.Generic.List<App.Config.PlaneIntersector> edges;

        /// <summary>
        /// Returns the stored list itself, so changes made through it are seen by every holder of
        /// that list.
        /// </summary>
        public System.Collections.Generic.List<App.Config.PlaneIntersector> Edges { get { return this.edges; } }

        private App.Config.PlaneIntersector endEdge;

        public App.Config.PlaneIntersector EndEdge { get { return this.endEdge; } }

        private System.Collections.Generic.List<App.Config.PlaneIntersector> reverseEdges;

        public System.Collections.Generic.List<App.Config.PlaneIntersector> ReverseEdges { get { return this.reverseEdges; } }

        private bool isFlipped;

        public bool IsFlipped
        {
            get { return this.isFlipped; }
            set
            {
                var changed = false;
                if (value != this.isFlipped)
                {
                    changed = true;
                }
                this.isFlipped = value;
                if (changed && this.Changed != null)
                {
                    this.Changed(this);
                }
            }
        }

        public delegate void ChangedHandler(object p0);

        public event ChangedHandler Changed;

        private bool isReversed;

        /// <summary>
        /// Fixed at construction; IsFlipped can later diverge from it.
        /// </summary>
        public bool IsReversed { get { return this.isReversed; } }

        public bool IsVisible
        {
            get { return this.isVisible; }
            set
            {
                var changed = false;
                if (value != this.isVisible)
                {
                    changed = true;
                }
                this.isVisible = value;
                if (changed && this.Changed != null)
                {
                    this.Changed(this);
                }
            }
        }

        /// <summary>
        /// Adds this face's current subscribers to target's events; this face keeps them too.
        /// Calling it twice subscribes each handler twice, and handlers then get target as sender
        /// when target raises.
        /// </summary>
        public void CopyHandlersTo(SketchFace target)
        {
            if (this.LockChanged != null)
            {
                target.LockChanged += this.LockChanged;
            }
            if (this.Changed != null)
            {
                target.Changed += this.Changed;
            }
        }

        public SketchFace(TFlex.Model.Model3D.Geometry.Plane primaryPlane, TFlex.Model.Model3D.Geometry.Plane secondaryPlane, TFlex.Model.Model3D.Geometry.Point3D origin, bool isReversed, App.Config.PlaneIntersector startEdge, App.Config.PlaneIntersector endEdge, System.Collections.Generic.List<App.Config.PlaneIntersector> edges, System.Collections.Generic.List<App.Config.PlaneIntersector> reverseEdges, App.Config.PlaneIntersector extraEdge, App.Config.PlaneIntersector lastEdge)
        {
            // Both frames share the same origin point.
            this.primaryFrame = new App.Config.PlaneAnchor(primaryPlane, origin);
            this.secondaryFrame = new App.Config.PlaneAnchor(secondaryPlane, origin);
            this.startEdge = startEdge;
            this.endEdge = endEdge;
            this.edges = edges;
            this.reverseEdges = reverseEdges;
            this.isReversed = isReversed;
            if (this.isReversed)
            {
                this.isFlipped = true;
            }
            else
            {
                this.isFlipped = false;
            }
            this.extraEdge = extraEdge;
            this.lastEdge = lastEdge;
        }

        public void AlignNormal(App.Config.ProfileFrame first, App.Config.ProfileFrame second)
        {
            var axisCross = first.OriginAxis.Direction.CrossProduct(second.OriginAxis.Direction);
            // Takes the vector from the primary origin to the first axis origin projected onto the
            // primary plane, and crosses it with the cross product of the two axis directions.
            var normal = ((BaseDirection)(this.primaryFrame.Plane.PointProjection(first.OriginAxis.Origin) - this.primaryFrame.Origin)).CrossProduct(axisCross);
            // Plane is a class here, since a struct returned by a property could not have Normal
            // assigned, so this alters the plane object passed to the constructor for anyone else
            // holding it.
            this.primaryFrame.Plane.Normal = normal;
        }
    }
}
