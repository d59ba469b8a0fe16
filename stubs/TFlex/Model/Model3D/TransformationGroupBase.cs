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
}
}
