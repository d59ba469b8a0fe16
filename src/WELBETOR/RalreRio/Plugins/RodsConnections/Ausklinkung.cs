using System.ComponentModel;

namespace WELBETOR.RalreRio.Plugins.RodsConnections
{
    /// <summary>
    /// A notch (German Ausklinkung) cut out of a member's end where it meets another: its DSTV code
    /// and number, its type, and its sizes (e1, e2, a, d, r, the length dl). Raises PropertyChanged
    /// when a value changes.
    /// </summary>
    public class Ausklinkung : INotifyPropertyChanged
    {
        private string code;
        private int number;
        private int type;
        private double e1;
        private double e2;
        private double a;
        private double d;
        private double r;
        private double dl;

        public event PropertyChangedEventHandler PropertyChanged;

        public string AKcode { get => code; set => Set(ref code, value, nameof(AKcode)); }

        public int AKNummer { get => number; set => Set(ref number, value, nameof(AKNummer)); }

        public int AKTyp { get => type; set => Set(ref type, value, nameof(AKTyp)); }

        public double AKe1 { get => e1; set => Set(ref e1, value, nameof(AKe1)); }

        public double AKe2 { get => e2; set => Set(ref e2, value, nameof(AKe2)); }

        public double AKa { get => a; set => Set(ref a, value, nameof(AKa)); }

        public double AKd { get => d; set => Set(ref d, value, nameof(AKd)); }

        public double AKr { get => r; set => Set(ref r, value, nameof(AKr)); }

        public double AKdl { get => dl; set => Set(ref dl, value, nameof(AKdl)); }

        public Ausklinkung Clone() => (Ausklinkung)MemberwiseClone();

        private void Set<T>(ref T field, T value, string name)
        {
            if (Equals(field, value))
                return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
