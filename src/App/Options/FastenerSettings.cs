using App.Utilities;
using L;
using TFlex.Model;

namespace App.Options
{
    /// <summary>
    /// A fastening's holes, bolts and washers as 013's fastening panel reads and writes them: 057's FastenerOptions
    /// under the one-letter names it already reads them by (A/a/B the three flags, b() the hole diameter, C()/c() the
    /// thread and strength class), the flags as BoolFlag; A(flag)/a(flag)/B(flag) set the flags, A(text)/a(text) the
    /// thread and strength class.
    /// </summary>
    internal class FastenerSettings
    {
        private readonly FastenerOptions options;

        public FastenerSettings(FastenerOptions options)
        {
            this.options = options;
        }

        public BoolFlag A() => (BoolFlag)options.A();

        public BoolFlag a() => (BoolFlag)options.a();

        public BoolFlag B() => (BoolFlag)options.B();

        public Parameter b() => options.b();

        public string C() => options.C();

        public string c() => options.c();

        public void A(BoolFlag value) => options.InsertHoles = (Polarity)value;

        public void a(BoolFlag value) => options.InsertBolts = (Polarity)value;

        public void B(BoolFlag value) => options.InsertWashers = (Polarity)value;

        public void A(string value) => options.Thread = value;

        public void a(string value) => options.TensileStrengthClass = value;
    }
}
