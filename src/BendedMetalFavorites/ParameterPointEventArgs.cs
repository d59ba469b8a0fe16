/*
 * Event data that bundles a model parameter with two 3D points. The constructor stores all three,
 * and each getter returns its value unchanged, so an instance cannot be altered after it is built.
 */
using System;
using TFlex.Model.Model3D.Geometry;

namespace BendedMetalFavorites
{
    internal class ParameterPointEventArgs : EventArgs
    {
        private readonly TFlex.Model.Parameter parameter;

        private readonly ModelPoint3D firstPoint;

        private readonly ModelPoint3D secondPoint;

        /// <summary>
        /// Arguments are stored exactly as given, nulls included, with no checks.
        /// </summary>
        public ParameterPointEventArgs(TFlex.Model.Parameter parameter, ModelPoint3D firstPoint, ModelPoint3D secondPoint)
        {
            this.parameter = parameter;
            this.firstPoint = firstPoint;
            this.secondPoint = secondPoint;
        }

        public TFlex.Model.Parameter GetParameter()
        {
            return this.parameter;
        }

        public ModelPoint3D GetFirstPoint()
        {
            return this.firstPoint;
        }

        public ModelPoint3D GetSecondPoint()
        {
            return this.secondPoint;
        }
    }
}
