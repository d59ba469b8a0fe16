using TFlex.Model.Model3D;

namespace Dstv
{
    /// <summary>
    /// Tells the plates among a model's operations: an operation whose bodies are flat (the thinnest overall size at
    /// most a fifth of the next) is a plate; its contour is the outline of its length and width.
    /// </summary>
    public static class GeometryExportHelper
    {
        public static GeometryKind GetGeometryKind(Operation operation, ref Operation baseOperation, bool top)
        {
            Operation owner = operation?.FindBodyOwner(top);
            double[] sizes = BodyBox.SortedSizes(owner);
            if (sizes == null || sizes[2] <= 0 || sizes[2] * 5 > sizes[1])
                return GeometryKind.None;
            baseOperation = owner;
            return GeometryKind.Plate;
        }

        public static FaceGeometry GetFaceGeometry(Operation operation, object options)
        {
            var plate = new FaceGeometry();
            double[] sizes = BodyBox.SortedSizes(operation);
            if (sizes == null)
                return plate;
            plate.Length = sizes[0];
            plate.Width = sizes[1];
            plate.Thickness = sizes[2];
            plate.Contour.Points.Add(new PlateContour.Point2D(0, 0));
            plate.Contour.Points.Add(new PlateContour.Point2D(plate.Length, 0));
            plate.Contour.Points.Add(new PlateContour.Point2D(plate.Length, plate.Width));
            plate.Contour.Points.Add(new PlateContour.Point2D(0, plate.Width));
            plate.Contour.Points.Add(new PlateContour.Point2D(0, 0));
            plate.Contour.Status = plate.Width > 0 ? ExportStatus.Ok : ExportStatus.Failed;
            return plate;
        }
    }
}
