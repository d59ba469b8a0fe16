namespace AnchorPlate
{
    /// <summary>
    /// The part of a plate's settings its layout is built from: the ending of the connection and the hole pattern.
    /// </summary>
    public class PlateGeometry
    {
        private readonly PlateEnding ending = new PlateEnding();
        private readonly AnchorPlateData plate;

        public PlateGeometry(AnchorPlateData plate)
        {
            this.plate = plate;
        }

        public PlateEnding GetEnding() => ending;

        public HolePatternModel GetHolePattern() => plate.GetHolepatternVars();

    }
}
