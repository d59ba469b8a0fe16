/*
 * Static entry points that pass an operation's geometry to OperationBounds or ArcFragment and
 * return the result as IProfileSet.
 */
using App.Fragments;
using App.Model.Processing;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Dimensioning
{
    public static class ExtentFactory
    {
        /// <summary>
        /// Returns null when the operation, its geometry or its solid list is null, as
        /// CreateFromFrame does.
        /// </summary>
        public static IProfileSet ForFrame(Operation operation, App.Config.CoordinateSystem frame)
        {
            return App.Fragments.OperationBounds.CreateFromFrame(operation, frame);
        }

        public static IProfileSet ForCircle(Operation operation, CircleCurve circle)
        {
            return App.Fragments.OperationBounds.CreateFromCircle(operation, circle);
        }

        internal static IProfileSet ForFragment(Fragment3D fragment, double width, double height, CircleCurve circle, double firstAngle, double secondAngle)
        {
            return ArcFragment.CreateArc(fragment, width, height, circle, firstAngle, secondAngle);
        }

        /// <summary>
        /// Доступ к результату в локальной системе координат.
        /// </summary>
        public static IProfileSet ForCoordinateSystem(Operation operation, LCS lcs)
        {
            // RebuildPlanesAndAxes runs on the new frame before CreateFromFrame reads its origin
            // and directions.
            App.Config.CoordinateSystem frame = new App.Config.CoordinateSystem(lcs);
            frame.RebuildPlanesAndAxes();
            return ForFrame(operation, frame);
        }
    }
}
