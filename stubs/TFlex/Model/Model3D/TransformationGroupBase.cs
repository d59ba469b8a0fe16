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

        /// <summary>The moves added to the group (axis, distance).</summary>
        public List<KeyValuePair<TransformationCoordinate, Parameter>> Moves { get; } = new List<KeyValuePair<TransformationCoordinate, Parameter>>();

        public void AddMoveTransf(TransformationCoordinate axis, Parameter distance)
        {
            Moves.Add(new KeyValuePair<TransformationCoordinate, Parameter>(axis, distance));
        }
    }
}
