namespace AnchorPlate
{
    /// <summary>
    /// How the plate's connection ends (the settings tab's choice): the shape of the ending and its length. The
    /// command copies it between the settings and the plate's geometry.
    /// </summary>
    public class PlateEnding
    {
        private SavedValue shapeType = SavedValue.ENUM_ENDING_SHAPE_TYPE_STRAIGHT;
        private double length;

        public SavedValue GetShapeType() => shapeType;

        public void SetShapeType(SavedValue value) => shapeType = value;

        public double GetLength() => length;

        public void SetLength(double value) => length = value;
    }
}
