// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    /// <summary>A local coordinate system; it is a connector once it has connector parameters.</summary>
    public class LCS : Object3D
    {
        /// <summary>
        /// Keeps a coordinate system's origin and axes in Geometry and creates its connector
        /// parameters on the first call to ChangeConnectorParameters. ApplyTransformations squares
        /// the X and Y axes and derives Z, then runs each group's steps, picked by their first
        /// element's string tag, turning all three axes together with Turn and Rotate. A step with
        /// a near-zero target is skipped, and opposite from and to directions get a half turn about
        /// a perpendicular axis. Only the axes are written back to Geometry; the origin stays
        /// unchanged.
        /// </summary>
        private ConnectorParameters connectorParameters;

        public LCS(Document document) : base(document)
        {
        }

        public LCSGeometry Geometry { get; protected set; } = new LCSGeometry();

        public ConnectorParameters ConnectorParameters => connectorParameters;

        public bool IsConnector() => connectorParameters != null;

        public ConnectorParameters ChangeConnectorParameters()
        {
            return connectorParameters ?? (connectorParameters = new ConnectorParameters());
        }

        public void SetUniqueName(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Makes the axes square to X (Z = X x Y, Y = Z x X), then applies the transformation groups' steps in order: an
        /// axis turned to point at a point, the system turned about one axis so another points along a direction, a
        /// turn about an axis by an angle in degrees. Each step keeps the axes square.
        /// </summary>
        protected void ApplyTransformations()
        {
            Direction x = new Direction(Geometry.DirectionX).NormalizedVector();
            Direction y = new Direction(Geometry.DirectionY);
            Square(ref x, ref y, out Direction z);
            foreach (TransformationGroupBase group in Transformations.GetBaseTransfGroups())
            {
                foreach (object[] step in group.Steps)
                {
                    switch ((string)step[0])
                    {
                        case "ToPoint":
                        {
                            var point = (ModelPoint3D)step[2];
                            Direction to = (new Point3D(point.X, point.Y, point.Z) - Geometry.Origin);
                            if (to.Length < 1e-12)
                                break;
                            to = to.NormalizedVector();
                            var axis = (TransformationCoordinate)step[1];
                            Direction from = axis == TransformationCoordinate.Y ? y : axis == TransformationCoordinate.Z ? z : x;
                            Rotate(ref x, ref y, ref z, from, to);
                            break;
                        }
                        case "ByAxis":
                        {
                            var axis = (TransformationCoordinate)step[1];
                            var byAxis = (TransformationCoordinate)step[2];
                            Direction about = axis == TransformationCoordinate.Y ? y : axis == TransformationCoordinate.Z ? z : x;
                            Direction turned = byAxis == TransformationCoordinate.X ? x : byAxis == TransformationCoordinate.Z ? z : y;
                            var direction = new Direction((BaseDirection)step[3]);
                            Direction target = direction - about * (direction * about);
                            if (target.Length < 1e-12)
                                break;
                            Rotate(ref x, ref y, ref z, turned, target.NormalizedVector());
                            break;
                        }
                        case "Rotate":
                        {
                            var axis = (TransformationCoordinate)step[1];
                            double angle = ((Parameter)step[2]).Value * Math.PI / 180;
                            Direction about = axis == TransformationCoordinate.Y ? y : axis == TransformationCoordinate.Z ? z : x;
                            x = Turn(x, about, angle);
                            y = Turn(y, about, angle);
                            z = Turn(z, about, angle);
                            break;
                        }
                    }
                }
            }
            Geometry.DirectionX = new ModelDirection(x);
            Geometry.DirectionY = new ModelDirection(y);
            Geometry.DirectionZ = new ModelDirection(z);
        }

        private static Direction Cross(BaseDirection a, BaseDirection b) => new Direction(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        private static void Square(ref Direction x, ref Direction y, out Direction z)
        {
            z = Cross(x, y);
            if (z.Length < 1e-9)
                z = Cross(x, Math.Abs(x.Z) < 0.9 ? new Direction(0, 0, 1) : new Direction(1, 0, 0));
            z = z.NormalizedVector();
            y = Cross(z, x).NormalizedVector();
        }

        /// <summary>Rodrigues' turn of v about the unit axis by the angle.</summary>
        private static Direction Turn(Direction v, Direction axis, double angle) =>
            v * Math.Cos(angle) + Cross(axis, v) * Math.Sin(angle) + axis * ((axis * v) * (1 - Math.Cos(angle)));

        /// <summary>Turns the axes by the smallest turn that takes one unit direction onto another.</summary>
        private static void Rotate(ref Direction x, ref Direction y, ref Direction z, Direction from, Direction to)
        {
            Direction axis = Cross(from, to);
            double cos = Math.Max(-1, Math.Min(1, from * to));
            if (axis.Length < 1e-12)
            {
                if (cos > 0)
                    return;
                axis = Cross(from, Math.Abs(from.X) < 0.9 ? new Direction(1, 0, 0) : new Direction(0, 1, 0));
            }
            axis = axis.NormalizedVector();
            double angle = Math.Acos(cos);
            x = Turn(x, axis, angle).NormalizedVector();
            y = Turn(y, axis, angle).NormalizedVector();
            z = Turn(z, axis, angle).NormalizedVector();
        }
    }
}
