namespace App.Extrusion
{
    /// <summary>
    /// A profile's sizes as a bend stores them with its data (049's
    /// BendOperation, which rebuilds its profile from its stored properties): 022's section dimensions, their height and
    /// width the bounding ones, with the bend's own values beside.
    /// </summary>
    public class DimensionInfo : Status.SectionDimensions
    {
        public DimensionInfo(double boundingLength, double boundingWidth, double hanging, double square, double perimeter, double maxWall, double unitMass, double boundingHeight, double wallThickness)
            : base(boundingHeight, boundingWidth, 0, 0, 0, 0, 0, 0, 0)
        {
            BoundingLength = boundingLength;
            Hanging = hanging;
            Square = square;
            Perimeter = perimeter;
            MaxWall = maxWall;
            UnitMass = unitMass;
            WallThickness = wallThickness;
        }

        public double BoundingLength { get; }

        public double Hanging { get; }

        public double Square { get; }

        public double Perimeter { get; }

        public double MaxWall { get; }

        public double UnitMass { get; }

        public double WallThickness { get; }
    }
}
