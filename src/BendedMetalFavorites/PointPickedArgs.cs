/*
 * Event data for a picked point; it stores the parameter and both points exactly as its base does.
 */
using System.Runtime.CompilerServices;
using TFlex.Model.Model3D.Geometry;

namespace BendedMetalFavorites
{
    internal class PointPickedArgs : ParameterPointEventArgs
    {
        public PointPickedArgs(TFlex.Model.Parameter parameter, ModelPoint3D firstPoint, ModelPoint3D secondPoint) : base(parameter, firstPoint, secondPoint)
        {
        }
    }
}
