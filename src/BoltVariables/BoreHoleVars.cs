namespace BoltVariables
{
    /// <summary>
    /// The variables of one bore hole of a connecting element: type, machining, diameter, chamfer,
    /// counterbore and depths. Each getter and setter reads or writes one value; the type, machining
    /// and diameter letters b(), C(), c() and A(...) stand beside the properties BoreType, Machining, Diameter.
    /// </summary>
    public class BoreHoleVars
    {
        /// <summary>
        /// Every field is a value type (an enum, double or bool), so Copy's memberwise clone never
        /// shares state with the original.
        /// </summary>
        private BoltEnums.BoreHoleType type;

        private BoltEnums.MachiningType machining;

        /// <summary>
        /// This one field backs c(), A(double) and Diameter, so a write through any of them is seen
        /// by all three.
        /// </summary>
        private double diameter;

        private double chamferDiameter;

        private double chamferT;

        private double chamferW;

        private double counterboreT;

        private double counterboreW;

        private double drillingDepth;

        private double threadDepth;

        private double screwInDepth;

        private double insertionDepth;

        private double excessLength;

        private double embedmentDepth;

        private double usableLength;

        private double mountingHeight;

        private bool threaded;

        private bool isLongHole;

        public BoltEnums.BoreHoleType b() => this.type;

        public BoltEnums.MachiningType C() => this.machining;

        public double c() => this.diameter;

        public double GetChamferDiameter() => this.chamferDiameter;

        public double GetChamferT() => this.chamferT;

        public double GetChamferW() => this.chamferW;

        public double GetCounterboreT() => this.counterboreT;

        public double GetCounterboreW() => this.counterboreW;

        public double GetDrillingDepth() => this.drillingDepth;

        public double GetThreadDepth() => this.threadDepth;

        public double GetScrewInDepth() => this.screwInDepth;

        public double GetInsertionDepth() => this.insertionDepth;

        public double GetExcessLength() => this.excessLength;

        public double GetEmbedmentDepth() => this.embedmentDepth;

        public double GetUsableLength() => this.usableLength;

        public double GetMountingHeight() => this.mountingHeight;

        public bool IsThreaded() => this.threaded;

        public bool IsLongHole() => this.isLongHole;

        /// <summary>
        /// The A overloads differ only in parameter type, and a double argument selects the
        /// diameter setter.
        /// </summary>
        public void A(BoltEnums.BoreHoleType value)
        {
            this.type = value;
        }

        public void A(BoltEnums.MachiningType value)
        {
            this.machining = value;
        }

        public void A(double value)
        {
            this.diameter = value;
        }

        /// <summary>
        /// No setter checks its value, so zero or negative sizes are stored exactly as given.
        /// </summary>
        public void SetChamferDiameter(double value)
        {
            this.chamferDiameter = value;
        }

        public void SetChamferT(double value)
        {
            this.chamferT = value;
        }

        public void SetChamferW(double value)
        {
            this.chamferW = value;
        }

        public void SetCounterboreT(double value)
        {
            this.counterboreT = value;
        }

        public void SetCounterboreW(double value)
        {
            this.counterboreW = value;
        }

        public void SetDrillingDepth(double value)
        {
            this.drillingDepth = value;
        }

        public void SetThreadDepth(double value)
        {
            this.threadDepth = value;
        }

        public void SetScrewInDepth(double value)
        {
            this.screwInDepth = value;
        }

        public void SetInsertionDepth(double value)
        {
            this.insertionDepth = value;
        }

        public void SetExcessLength(double value)
        {
            this.excessLength = value;
        }

        public void SetEmbedmentDepth(double value)
        {
            this.embedmentDepth = value;
        }

        public void SetUsableLength(double value)
        {
            this.usableLength = value;
        }

        public void SetMountingHeight(double value)
        {
            this.mountingHeight = value;
        }

        public void SetThreaded(bool value)
        {
            this.threaded = value;
        }

        public void SetLongHole(bool value)
        {
            this.isLongHole = value;
        }

        // The bolted-connection command's names (SelectionCommand): the hole's type, machining and diameter, and
        // whether the plate takes a hole of its own (a plate the bolt is threaded into takes none).
        private bool enabled = true;

        /// <summary>
        /// These properties share their fields with b(), C() and A, so the two sets of accessors
        /// can never disagree.
        /// </summary>
        public BoltEnums.BoreHoleType BoreType
        {
            get => this.type;
            set => this.type = value;
        }

        public BoltEnums.MachiningType Machining
        {
            get => this.machining;
            set => this.machining = value;
        }

        public double Diameter
        {
            get => this.diameter;
            set => this.diameter = value;
        }

        /// <summary>
        /// A new hole starts enabled, so its plate takes a hole until a caller sets this to false.
        /// </summary>
        public bool IsEnabled
        {
            get => this.enabled;
            set => this.enabled = value;
        }

        /// <summary>A copy of the hole's values.</summary>
        public BoreHoleVars Copy() => (BoreHoleVars)this.MemberwiseClone();
    }
}
