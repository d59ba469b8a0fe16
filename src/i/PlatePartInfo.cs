namespace i
{
    /// <summary>
    /// What the converter reads of one part of a plate from its fragment
    /// (FragmentInfoFactory.ReadFragmentInfo fills it): its type, eleven dimensions, two
    /// switches and its code. Member names are those the caller uses.
    /// </summary>
    internal class PlatePartInfo
    {
        private readonly double[] dimensions = new double[11];

        public h.PlatePartType Type { get; private set; }

        public bool First { get; private set; }

        public bool Second { get; private set; }

        public string Code { get; private set; }

        public void SetType(h.PlatePartType value) => Type = value;

        public void A(double value) => dimensions[0] = value;
        public void c(double value) => dimensions[1] = value;
        public void C(double value) => dimensions[2] = value;
        public void B(double value) => dimensions[3] = value;
        public void b(double value) => dimensions[4] = value;
        public void a(double value) => dimensions[5] = value;
        public void d(double value) => dimensions[6] = value;
        public void D(double value) => dimensions[7] = value;
        public void e(double value) => dimensions[8] = value;
        public void g(double value) => dimensions[9] = value;
        public void f(double value) => dimensions[10] = value;

        public void SetFirst(bool value) => First = value;

        public void SetSecond(bool value) => Second = value;

        public void SetCode(string value) => Code = value;
    }
}
