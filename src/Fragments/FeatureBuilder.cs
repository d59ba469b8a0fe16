/*
 * Mutable holder that collects a notch definition's plane, sizes, profile, dimension set, position
 * and kind through setters and returns them through the INotchDefinition getters.
 */
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using App.Geometry.Contracts;

namespace Fragments
{
    class FeatureBuilder : INotchDefinition
    {
        BasePlane plane;

        double width;

        double depth;

        INotchSurface feature;

        IDimensionSet dimensions;

        Point3D position;

        public NotchKind GetKind()
        {
            return kind;
        }

        public IDimensionSet GetPoint()
        {
            return dimensions;
        }

        public BasePlane GetPlane()
        {
            return plane;
        }

        public double GetWidth()
        {
            return width;
        }

        public double GetDepth()
        {
            return depth;
        }

        public INotchSurface GetProfile()
        {
            return feature;
        }

        public Point3D GetPosition()
        {
            return position;
        }

        /// <summary>
        /// Kind stays Chamfered until SetKind is called, unset sizes read as 0 and unset references
        /// read as null.
        /// </summary>
        NotchKind kind = NotchKind.Chamfered;

        internal FeatureBuilder()
        {
        }

        public void SetKind(NotchKind value)
        {
            kind = value;
        }

        public void SetBasePlane(BasePlane plane)
        {
            this.plane = plane;
        }

        /// <summary>
        /// SetStartValue feeds GetWidth, and SetEndValue feeds GetDepth.
        /// </summary>
        public void SetStartValue(double value)
        {
            width = value;
        }

        public void SetEndValue(double value)
        {
            depth = value;
        }

        public void SetFeature(INotchSurface value)
        {
            feature = value;
        }

        /// <summary>
        /// Wraps the argument in a new Point3D, which GetPosition returns.
        /// </summary>
        public void SetPoint(BasePoint3D value)
        {
            position = new Point3D(value);
        }

        /// <summary>
        /// Stores a Clone of the argument, which GetPoint returns.
        /// </summary>
        public void SetDocument(IDimensionSet value)
        {
            dimensions = value.Clone();
        }
    }
}
