// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    /// <summary>A group of transformations; it keeps each rotation added to it (axis, angle in degrees).</summary>
    public class TransformationGroupBase
    {
        public List<KeyValuePair<TransformationCoordinate, Parameter>> Rotations { get; } = new List<KeyValuePair<TransformationCoordinate, Parameter>>();

        public void AddRotateTransf(TransformationCoordinate axis, Parameter angle)
        {
            Rotations.Add(new KeyValuePair<TransformationCoordinate, Parameter>(axis, angle));
            Steps.Add(new object[] { "Rotate", axis, angle });
        }
    
        public List<KeyValuePair<TransformationCoordinate, Parameter>> Moves { get; } = new List<KeyValuePair<TransformationCoordinate, Parameter>>();

        public List<KeyValuePair<TransformationCoordinate, Geometry.BaseSurface>> MovesToSurface { get; } = new List<KeyValuePair<TransformationCoordinate, Geometry.BaseSurface>>();

        public void AddMoveTransf(TransformationCoordinate axis, Parameter distance)
        {
            Moves.Add(new KeyValuePair<TransformationCoordinate, Parameter>(axis, distance));
        }

        /// <summary>A move along the axis until the object meets the surface.</summary>
        public void AddMoveToSurfaceTransf(TransformationCoordinate axis, Geometry.BaseSurface surface)
        {
            MovesToSurface.Add(new KeyValuePair<TransformationCoordinate, Geometry.BaseSurface>(axis, surface));
        }

        /// <summary>The axes set to follow a direction, in the order they were added.</summary>
        public List<KeyValuePair<TransformationCoordinate, Geometry.BaseDirection>> AxisDirections { get; } = new List<KeyValuePair<TransformationCoordinate, Geometry.BaseDirection>>();

        /// <summary>Adds a step that turns the axis to the given direction.</summary>
        public void AddSetAxisDirectionTransf(TransformationCoordinate coordinate, Geometry.BaseDirection direction)
        {
            AxisDirections.Add(new KeyValuePair<TransformationCoordinate, Geometry.BaseDirection>(coordinate, direction));
        }

        /// <summary>The steps of the group in the order they were added: each turns or moves the system (see LCS.ApplyTransformations).</summary>
        public List<object[]> Steps { get; } = new List<object[]>();

        /// <summary>Adds a step that turns the axis to point at the point.</summary>
        public void AddDirectAxisToPointTransf(TransformationCoordinate axis, Geometry.ModelPoint3D point) => Steps.Add(new object[] { "ToPoint", axis, point });

        /// <summary>Adds a step that turns the system about the first axis so that the second points along the direction.</summary>
        public void AddDirectAxisByAxisToDirectionTransf(TransformationCoordinate axis, TransformationCoordinate byAxis, Geometry.BaseDirection direction) => Steps.Add(new object[] { "ByAxis", axis, byAxis, direction });
}
}
