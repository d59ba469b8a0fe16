/*
 * Models a strip of a plane that starts at an origin edge, is limited across its width and runs on
 * without end along its length. The strip can be intersected with an axis, a plane, another strip
 * or a model face. Both constructors set the origin, a unit length direction, a width direction, a
 * width and a backing plane, and no method of the class changes them afterwards, so every
 * intersection reads the same state. Each intersection returns null when the underlying geometric
 * query yields null. Otherwise it returns an IntersectionResult with an optional axis, a list of
 * points and an angle in degrees.
 */
namespace App.Config {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using TFlex.Model;
    using TFlex.Model.Model3D.Geometry;
    using Model3D = global::TFlex.Model.Model3D;
    
    
    /// <summary>
    /// A strip of plane, width wide along widthDirection, starting at origin and running without
    /// limit along lengthDirection. Each instance gets a fresh Guid, so two strips built from the same data
    /// still have different Ids.
    /// </summary>
    public class PlaneIntersector {
        
        /// <summary>
        /// This is the start corner of the strip. Intersect measures its distances from here, and
        /// both edge lines pass through it or through its width offset.
        /// </summary>
        private Point3D origin;
        
        /// <summary>
        /// This is the unit vector along which the strip runs without limit, and both constructors
        /// normalize it.
        /// </summary>
        private Direction lengthDirection;
        
        /// <summary>
        /// The plane constructor sets this to the unit XAxis, and the three-argument constructor
        /// sets it to widthVector as given, without normalizing.
        /// </summary>
        private Direction widthDirection;
        
        private global::TFlex.Model.Model3D.Geometry.Plane plane;
        
        /// <summary>
        /// This is the largest across-distance from the origin's length line that still counts as
        /// inside the strip. It is 100 for the plane constructor and the length of widthVector
        /// otherwise.
        /// </summary>
        private double width;
        
        private Guid id;
        
        /// <summary>
        /// The plane constructor sets this equal to the origin, and the other constructor sets it
        /// to the midpoint of the start edge.
        /// </summary>
        private Point3D center;

        /// <summary>
        /// Returns the stored point itself, while Origin and PlaneNormal return new objects, so a
        /// caller of this method shares the strip's center instance.
        /// </summary>
        public global::TFlex.Model.Model3D.Geometry.Point3D Center() {
            return this.center;
        }
        
        public global::TFlex.Model.Model3D.Geometry.Point3D Origin() {
            Model3D.Geometry.Point3D result = new Model3D.Geometry.Point3D(this.origin);
            return result;
        }
        
        public global::TFlex.Model.Model3D.Geometry.Direction PlaneNormal() {
            Model3D.Geometry.Direction result = new Model3D.Geometry.Direction(this.plane.Normal);
            return result;
        }
        
        public global::System.Guid Id() {
            return this.id;
        }
        
        /// <summary>
        /// Returns the stored plane, which after the plane constructor is the same object the
        /// caller passed in.
        /// </summary>
        public global::TFlex.Model.Model3D.Geometry.Plane Plane() {
            return this.plane;
        }
        
        /// <summary>
        /// Fixes the width at 100 and puts center at the plane origin rather than at mid-width.
        /// </summary>
        public PlaneIntersector(TFlex.Model.Model3D.Geometry.Plane plane) {
            this.origin = new TFlex.Model.Model3D.Geometry.Point3D(plane.Origin);
            // Normalizes the caller's plane in place, so the Plane passed in is changed and is
            // also kept as plane.
            plane.Normal = (TFlex.Model.Model3D.Geometry.Direction)plane.Normal.NormalizedVector();
            plane.XAxis = (TFlex.Model.Model3D.Geometry.Direction)plane.XAxis.NormalizedVector();
            // Normal × XAxis is perpendicular to the normal, so it lies in the plane at right
            // angles to XAxis. It has unit length when XAxis is itself perpendicular to Normal.
            this.lengthDirection = new TFlex.Model.Model3D.Geometry.Direction((TFlex.Model.Model3D.Geometry.BaseDirection)plane.Normal.CrossProduct(plane.XAxis));
            this.widthDirection = new TFlex.Model.Model3D.Geometry.Direction(plane.XAxis);
            this.id = System.Guid.NewGuid();
            this.width = 100D;
            this.center = new TFlex.Model.Model3D.Geometry.Point3D(plane.Origin);
            this.plane = plane;
        }
        
        public PlaneIntersector(TFlex.Model.Model3D.Geometry.Point3D origin, TFlex.Model.Model3D.Geometry.Direction direction, TFlex.Model.Model3D.Geometry.Direction widthVector) {
            // origin and widthVector are stored as passed, while direction is replaced by its
            // normalized form.
            this.origin = origin;
            this.lengthDirection = ((TFlex.Model.Model3D.Geometry.Direction)(direction.NormalizedVector()));
            this.widthDirection = widthVector;
            // Width is the length of widthVector. With widthVector = (0, 200, 0) the strip is 200 wide and the centre
            // lies 100 along widthVector from origin.
            this.width = App.Config.VectorMath.Length(widthVector);
            this.center = new TFlex.Model.Model3D.Geometry.Point3D(((TFlex.Model.Model3D.Geometry.Point3D)(this.origin + App.Config.VectorMath.Scale(((TFlex.Model.Model3D.Geometry.Direction)(widthVector.NormalizedVector())), (this.width / 2D)))));
            // Normal is direction × widthVector, so direction and widthVector must not be parallel, or the normal is a zero vector.
            this.plane = new TFlex.Model.Model3D.Geometry.Plane(((TFlex.Model.Model3D.Geometry.BasePoint3D)(this.origin)), ((TFlex.Model.Model3D.Geometry.BaseDirection)(direction.CrossProduct(widthVector))), ((TFlex.Model.Model3D.Geometry.BaseDirection)(direction.NormalizedVector())));
            this.id = System.Guid.NewGuid();
        }
        
        /// <summary>
        /// Hits the plane with the axis, then tests the hit against the strip. o is the
        /// across-distance from the length line through origin, computed as sin(angle)·distance.
        /// For example, a hit 10 from the origin at 30° to lengthDirection gives o = 0.5·10 = 5,
        /// which is inside the default width of 100. The returned axis is null, and the angle is
        /// the one between origin→hit and lengthDirection, not the axis direction.
        /// </summary>
        public global::App.Config.PlaneIntersector.IntersectionResult Intersect(TFlex.Model.Model3D.Geometry.Axis axis) {
            App.Config.PlaneIntersector.IntersectionResult d = null;
            TFlex.Model.Model3D.Geometry.Point3D k = null;
            k = this.plane.LineIntersection(axis);
            if ((k != null)) {
                TFlex.Model.Model3D.Geometry.Direction l = App.Config.SurfaceHelpers.DirectionBetweenPoints(this.origin, k);
                double m = App.Config.VectorMath.AngleBetween(l, this.lengthDirection);
                double n = App.Config.VectorMath.Length(l);
                // AngleBetween yields degrees here, so the value is turned into radians before
                // Math.Sin.
                double o = (System.Math.Sin(((m * 3.1415926535897931D) 
                                / 180D)) * n);
                // A hit across-distance above width or below 0 is outside the strip. A non-null
                // result can therefore hold a single null point, while a plane miss returns null.
                if (((o > this.width) 
                            || (o < 0D))) {
                    k = null;
                }
                else {
                    // A negative value means the hit lies behind the origin against widthDirection, or
                    // before the strip start against lengthDirection, so it is dropped too.
                    if ((App.Config.VectorMath.Dot(((TFlex.Model.Model3D.Geometry.Direction)(this.widthDirection)), ((TFlex.Model.Model3D.Geometry.Direction)(l))) < 0D)
                                || (App.Config.VectorMath.Dot(((TFlex.Model.Model3D.Geometry.Direction)(this.lengthDirection)), ((TFlex.Model.Model3D.Geometry.Direction)(l))) < 0D)) {
                        k = null;
                    }
                }
                // m is stored even when the point was set to null, so a dropped hit still carries
                // its angle.
                d = new App.Config.PlaneIntersector.IntersectionResult(null, new System.Collections.Generic.List<TFlex.Model.Model3D.Geometry.Point3D>() {
                            k}, m);
            }
            return d;
        }
        
        /// <summary>
        /// Finds the line where the two planes meet, then where that line crosses the strip's near
        /// edge (the length line through origin) and its far edge (the same line shifted by width
        /// along widthDirection). If PlaneIntersection or the near-edge crossing gives null, the
        /// whole result is null. Points are kept wherever they fall along the length. The angle is
        /// between lengthDirection and the other plane's normal, so 0 means the strip runs square
        /// to that plane.
        /// </summary>
        public global::App.Config.PlaneIntersector.IntersectionResult IntersectPlane(TFlex.Model.Model3D.Geometry.BasePlane plane) {
            App.Config.PlaneIntersector.IntersectionResult d = null;
            TFlex.Model.Model3D.Geometry.Axis k = this.plane.PlaneIntersection(plane);
            if ((k != null)) {
                TFlex.Model.Model3D.Geometry.Point3D l = k.LineIntersection(new TFlex.Model.Model3D.Geometry.Axis(this.origin, this.lengthDirection));
                if ((l != null)) {
                    // widthDirection is normalized before scaling, so its own length does not move
                    // the far edge, and with width 200 the edge lies 200 from origin.
                    TFlex.Model.Model3D.Geometry.Direction m = ((TFlex.Model.Model3D.Geometry.Direction)(this.widthDirection.NormalizedVector() * this.width));
                    TFlex.Model.Model3D.Geometry.Axis n = new TFlex.Model.Model3D.Geometry.Axis((this.origin + m), this.lengthDirection);
                    // o is the matching point on the far edge at distance width. It is optional,
                    // because it is left out when the line misses that edge.
                    TFlex.Model.Model3D.Geometry.Point3D o = k.LineIntersection(n);
                    System.Collections.Generic.List<TFlex.Model.Model3D.Geometry.Point3D> p = new System.Collections.Generic.List<TFlex.Model.Model3D.Geometry.Point3D>();
                    p.Add(l);
                    if ((o != null)) {
                        p.Add(o);
                    }
                    double q = App.Config.VectorMath.AngleBetween(this.lengthDirection, new TFlex.Model.Model3D.Geometry.Direction(plane.Normal));
                    d = new App.Config.PlaneIntersector.IntersectionResult(k, p, q);
                }
            }
            return d;
        }
        
        /// <summary>
        /// Only the other strip's plane is used, so its origin, width and length limit play no
        /// part, and the points lie on this strip's edges.
        /// </summary>
        public global::App.Config.PlaneIntersector.IntersectionResult IntersectPlaneIntersector(App.Config.PlaneIntersector other) {
            App.Config.PlaneIntersector.IntersectionResult result = this.IntersectPlane(other.plane);
            return result;
        }

        /// <summary>
        /// Repeats the IntersectPlane edge construction against the face's plane but returns a
        /// result only when the near-edge point lies inside the face. The far-edge point is added
        /// without that test, and the angle is measured between lengthDirection and the face
        /// geometry's direction.
        /// </summary>
        public global::App.Config.PlaneIntersector.IntersectionResult IntersectFace(Model3D.Geometry.ModelFace face) {
            PlaneIntersector.IntersectionResult d = null;
            // Limits the strip to 0..width across and leaves it unbounded along its length.
            Model3D.Geometry.UVBox k = new Model3D.Geometry.UVBox(0, 0, this.width, double.MaxValue);
            // A null meeting line makes the method return null.
            Model3D.Geometry.Axis l = this.plane.PlaneIntersection(face.Geometry.Plane);
            Model3D.Geometry.PlaneSurface m = new Model3D.Geometry.PlaneSurface(this.plane);
            Model3D.Geometry.Box3D n = ((Model3D.Geometry.BaseTopol)(face)).FindBoundBox();
            _ = face.Surface.IntersectSurface(new Model3D.Geometry.PlaneSurface(this.plane), true, ((Model3D.Geometry.BaseBox)(n)), false, default(Model3D.Geometry.UVBox), true, k, false, default(Model3D.Geometry.Point3D));
            if ((l != null)) {
                Model3D.Geometry.LineCurve o = new Model3D.Geometry.LineCurve(l);
                Model3D.Geometry.Point3D p = l.LineIntersection(new Model3D.Geometry.Axis(this.origin, this.lengthDirection));
                Model3D.Geometry.Direction q = ((Model3D.Geometry.Direction)(this.widthDirection.NormalizedVector() * this.width));
                Model3D.Geometry.Axis r = new Model3D.Geometry.Axis((this.origin + q), this.lengthDirection);
                Model3D.Geometry.Point3D s = l.LineIntersection(r);
                System.Collections.Generic.List<Model3D.Geometry.Point3D> t = new System.Collections.Generic.List<Model3D.Geometry.Point3D>();
                // If the near-edge point is outside the face, the result is null, even when the
                // far-edge point would fall inside it.
                if (App.Config.SurfaceHelpers.IsPointInsideFace(face, p)) {
                    t.Add(p);
                    if ((s != null)) {
                        t.Add(s);
                    }
                    if ((t.Count > 0)) {
                        double u = App.Config.VectorMath.AngleBetween(this.lengthDirection, new Model3D.Geometry.Direction(face.Geometry.Direction));
                        d = new App.Config.PlaneIntersector.IntersectionResult(l, t, u);
                    }
                }
            }
            return d;
        }
        
        public static void Prepare(TFlex.Model.Document document) {
        }
        
        /// <summary>
        /// Holds what one intersection found: the meeting line (null from Intersect), the points,
        /// and the angle in degrees.
        /// </summary>
        public class IntersectionResult {
            
            private Model3D.Geometry.Axis axis;
            
            private System.Collections.Generic.List<Model3D.Geometry.Point3D> points;
            
            private double angle;

            public double Angle() {
                return this.angle;
            }
            
            public Model3D.Geometry.Axis Axis() {
                return this.axis;
            }
            
            /// <summary>
            /// Each call wraps the stored list in a new read-only view. That list is the one passed
            /// to the constructor and, from Intersect, can hold a single null entry.
            /// </summary>
            public System.Collections.ObjectModel.ReadOnlyCollection<Model3D.Geometry.Point3D> Points() {
                return new System.Collections.ObjectModel.ReadOnlyCollection<TFlex.Model.Model3D.Geometry.Point3D>(this.points);
            }
            
            /// <summary>
            /// Stores the list reference as given, so later changes the caller makes to that list
            /// show through Points.
            /// </summary>
            public IntersectionResult(Model3D.Geometry.Axis axis, System.Collections.Generic.List<Model3D.Geometry.Point3D> points, double angle) {
                this.axis = axis;
                this.points = points;
                this.angle = angle;
            }
        }
    }
}
