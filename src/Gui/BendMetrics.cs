using System.Collections.Generic;

namespace Gui
{
    /// <summary>
    /// What a designer post's document gives its railing (read from the post document's variables by
    /// BendLineBuilder.FillDocumentSettings): its texts, kept under the name each is set by, and its
    /// lengths: the first two numbers set are the post's total length and side length (GetTotalLength, GetSideLength:
    /// what a measured post's railing takes), the next two kept as set.
    /// </summary>
    public class BendMetrics
    {
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();
        private double totalLength;
        private double sideLength;
        private double third;
        private double fourth;

        public double GetTotalLength() => totalLength;

        public double GetSideLength() => sideLength;

        public void A(double value) => totalLength = value;
        public void a(double value) => sideLength = value;
        public void B(double value) => third = value;
        public void b(double value) => fourth = value;

        public double GetFourth() => fourth;

        public void A(string value) => texts[nameof(A)] = value;
        public void a(string value) => texts[nameof(a)] = value;
        public void C(string value) => texts[nameof(C)] = value;
        public void c(string value) => texts[nameof(c)] = value;
        public void D(string value) => texts[nameof(D)] = value;
        public void d(string value) => texts[nameof(d)] = value;
        public void E(string value) => texts[nameof(E)] = value;
        public void e(string value) => texts[nameof(e)] = value;
        public void F(string value) => texts[nameof(F)] = value;
        public void f(string value) => texts[nameof(f)] = value;
        public void G(string value) => texts[nameof(G)] = value;
        public void H(string value) => texts[nameof(H)] = value;
        public void h(string value) => texts[nameof(h)] = value;
        public void I(string value) => texts[nameof(I)] = value;
        public void i(string value) => texts[nameof(i)] = value;
        public void J(string value) => texts[nameof(J)] = value;

        // The post document's numbers the bend builder reads into the metrics beside its texts (a document's number
        // variables come by DocumentHelper.C), kept under the name each is set by, as the texts are.
        private readonly Dictionary<string, double> numbers = new Dictionary<string, double>();

        public void C(double value) => numbers[nameof(C)] = value;
        public void c(double value) => numbers[nameof(c)] = value;
        public void D(double value) => numbers[nameof(D)] = value;
        public void d(double value) => numbers[nameof(d)] = value;
        public void E(double value) => numbers[nameof(E)] = value;
        public void e(double value) => numbers[nameof(e)] = value;
        public void F(double value) => numbers[nameof(F)] = value;
        public void f(double value) => numbers[nameof(f)] = value;
        public void G(double value) => numbers[nameof(G)] = value;
        public void H(double value) => numbers[nameof(H)] = value;
        public void h(double value) => numbers[nameof(h)] = value;
        public void I(double value) => numbers[nameof(I)] = value;
        public void i(double value) => numbers[nameof(i)] = value;
        public void J(double value) => numbers[nameof(J)] = value;
    }
}
