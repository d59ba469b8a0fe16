using System.Collections.Generic;

namespace WELBETOR.RalreRio.Beams.Profiles.Domain
{
    /// <summary>
    /// The basic parameters of a bolted part read from a standard-parts record (counts, sizes,
    /// designation, standard, catalogue GUID). The calculator sets them through one-letter setters,
    /// one letter a value (the overloads of a letter by type are separate values); each getter
    /// reads its setter's value back.
    /// </summary>
    public class BasicParams
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        private void Set(string key, object value) => values[key] = value;

        private T Get<T>(string key) => values.TryGetValue(key, out object value) && value is T typed ? typed : default(T);

        public void A(string value) => Set("A$", value);
        public void A(double value) => Set("A", value);
        public void a(int value) => Set("a#", value);
        public void a(double value) => Set("a", value);
        public void a(string value) => Set("a$", value);
        /// <summary>The designation set by A(string) (the getter stands under another letter).</summary>
        public string a() => Get<string>("A$");
        public void B(int value) => Set("B#", value);
        public void B(double value) => Set("B", value);
        public void B(string value) => Set("B$", value);
        public void b(string value) => Set("b$", value);
        public void b(double value) => Set("b", value);
        public void C(double value) => Set("C", value);
        public void c(double value) => Set("c", value);
        public void D(double value) => Set("D", value);
        public void d(double value) => Set("d", value);
        public void E(double value) => Set("E", value);
        /// <summary>The size set by A(double): the calculator sets the next value to one more than it.</summary>
        public double E() => Get<double>("A");
        public void e(double value) => Set("e", value);
        public void F(double value) => Set("F", value);
        public void f(double value) => Set("f", value);
        public void G(double value) => Set("G", value);
        public void h(double value) => Set("h", value);
    }
}
