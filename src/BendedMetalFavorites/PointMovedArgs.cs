/*
 * Event data for a moved point, with no members of its own; everything is passed straight to the
 * base.
 */
using System.Runtime.CompilerServices;
using TFlex.Model.Model3D.Geometry;

namespace BendedMetalFavorites
{
    internal class PointMovedArgs : ParameterPointEventArgs
    {
        public PointMovedArgs(TFlex.Model.Parameter parameter, ModelPoint3D firstPoint, ModelPoint3D secondPoint) : base(parameter, firstPoint, secondPoint)
        {
        }
    }
}
