namespace b
{
    /// <summary>
    /// One kind of piece to cut from stock: its number (position), length, how many are needed, its section's width
    /// and height, and the angles of its end cuts in radians (web and flange, at start and end; 0 is a square cut).
    /// CutStockOptimizer sets and reads them in short forms.
    /// </summary>
    public class CutPiece
    {
        public int Number { get; set; }

        public double Length { get; set; }

        public int Quantity { get; set; } = 1;

        public double Width { get; set; }

        public double Height { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        public double StartFlangeAngle { get; set; }

        public double EndFlangeAngle { get; set; }

        public void A(int number) => Number = number;

        public void A(double length) => Length = length;

        public void a(double width) => Width = width;

        public void a(int quantity) => Quantity = quantity;

        public void B(double angle) => StartFlangeAngle = angle;

        public void b(double angle) => EndFlangeAngle = angle;

        public void C(double angle) => StartAngle = angle;

        public void c(double angle) => EndAngle = angle;

        public void D(double height) => Height = height;

        public double a() => Length;

        public int E() => Quantity;
    }
}
