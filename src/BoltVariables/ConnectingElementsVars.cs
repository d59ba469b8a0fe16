namespace BoltVariables
{
    /// <summary>
    /// The variables of a connecting element (screw with its nuts and washers): configuration name,
    /// thread, type, variant, lengths, the configuration link and use flag of each part, and its bore
    /// holes GetBoreHoles(). Each getter and setter reads or writes one value; the use-flag getters that the bolt windows
    /// show by name (L, n, O, l, M, m, N) and the set flag I() keep their letters.
    /// </summary>
    public class ConnectingElementsVars
    {
        /// <summary>
        /// The name, variant and links start null or default, and the numbers start at 0, until
        /// their setters are called.
        /// </summary>
        private string configName;

        private double thread;

        private BoltEnums.ConnectingElementType type;

        private string variant;

        private double screwLength;

        private double clampLength;

        private bool set;

        /// <summary>
        /// The count is stored apart from the array: SetBoreHoleCount and SetBoreHoles never update
        /// each other.
        /// </summary>
        private int boreHoleCount;

        private BoltOptions.ConfigLink nutTop1Link;

        private BoltOptions.ConfigLink nutTop2Link;

        private BoltOptions.ConfigLink washerTop1Link;

        private BoltOptions.ConfigLink washerTop2Link;

        private BoltOptions.ConfigLink screwLink;

        private BoltOptions.ConfigLink washerO1Link;

        private BoltOptions.ConfigLink washerO2Link;

        private BoltOptions.ConfigLink washerU1Link;

        private BoltOptions.ConfigLink washerU2Link;

        private BoltOptions.ConfigLink nut1Link;

        private BoltOptions.ConfigLink nut2Link;

        /// <summary>
        /// All the used flags start false, so a new element uses no part until the flags are set.
        /// </summary>
        private bool nutTop1Used;

        private bool nutTop2Used;

        private bool washerTop1Used;

        private bool washerTop2Used;

        private bool screwUsed;

        private bool washerO1Used;

        private bool washerO2Used;

        private bool washerU1Used;

        private bool washerU2Used;

        private bool nut1Used;

        private bool nut2Used;

        /// <summary>
        /// The array starts empty, never null, for the parameterless constructor, but SetBoreHoles
        /// can still store null.
        /// </summary>
        private BoreHoleVars[] boreHoles = new BoreHoleVars[0];

        /// <summary>
        /// This constructor leaves no bore holes and a count of 0.
        /// </summary>
        public ConnectingElementsVars()
        {
        }

        /// <summary>Replaces the bore holes' variables.</summary>
        protected void SetBoreHoles(BoreHoleVars[] holes) => this.boreHoles = holes;

        /// <summary>With one bore hole's variables for each plate of the connection.</summary>
        public ConnectingElementsVars(int boreHoleCount)
        {
            // A count of 0 gives an empty array, and a negative count throws OverflowException
            // when the array is created.
            this.boreHoles = new BoreHoleVars[boreHoleCount];
            // Each slot gets its own instance, so no two plates ever share one hole's values.
            for (int i = 0; i < boreHoleCount; i++)
                this.boreHoles[i] = new BoreHoleVars();
            this.boreHoleCount = boreHoleCount;
        }

        public string GetConfigName() => this.configName;

        public double GetThread() => this.thread;

        public BoltEnums.ConnectingElementType GetElementType() => this.type;

        public string GetVariant() => this.variant;

        public double GetScrewLength() => this.screwLength;

        public double GetClampLength() => this.clampLength;

        /// <summary>
        /// A(bool) is the only setter of the flag that I() returns.
        /// </summary>
        public bool I() => this.set;

        public int GetBoreHoleCount() => this.boreHoleCount;

        /// <summary>
        /// The letter getters differ only in case (n and N, l and L, m and M), yet each pair reads
        /// a different part.
        /// </summary>
        public bool n() => this.nut1Used;

        public bool O() => this.nut2Used;

        public bool IsWasherTop1Used() => this.washerTop1Used;

        public bool IsWasherTop2Used() => this.washerTop2Used;

        public bool m() => this.washerU1Used;

        public bool N() => this.washerU2Used;

        public bool L() => this.screwUsed;

        public bool l() => this.washerO1Used;

        public bool M() => this.washerO2Used;

        public bool IsNutTop1Used() => this.nutTop1Used;

        public bool IsNutTop2Used() => this.nutTop2Used;

        public BoltOptions.ConfigLink GetNutTop1Link() => this.nutTop1Link;

        public BoltOptions.ConfigLink GetNutTop2Link() => this.nutTop2Link;

        public BoltOptions.ConfigLink GetWasherTop1Link() => this.washerTop1Link;

        public BoltOptions.ConfigLink GetWasherTop2Link() => this.washerTop2Link;

        public BoltOptions.ConfigLink GetScrewLink() => this.screwLink;

        public BoltOptions.ConfigLink GetWasherO1Link() => this.washerO1Link;

        public BoltOptions.ConfigLink GetWasherO2Link() => this.washerO2Link;

        public BoltOptions.ConfigLink GetWasherU1Link() => this.washerU1Link;

        public BoltOptions.ConfigLink GetWasherU2Link() => this.washerU2Link;

        public BoltOptions.ConfigLink GetNut1Link() => this.nut1Link;

        public BoltOptions.ConfigLink GetNut2Link() => this.nut2Link;

        /// <summary>
        /// This returns the stored array itself, so a caller's changes to its elements change this
        /// element's holes.
        /// </summary>
        public BoreHoleVars[] GetBoreHoles() => this.boreHoles;

        public void SetConfigName(string value)
        {
            this.configName = value;
        }

        public void SetThread(double value)
        {
            this.thread = value;
        }

        public void SetElementType(BoltEnums.ConnectingElementType value)
        {
            this.type = value;
        }

        public void SetNutTop1Link(BoltOptions.ConfigLink value)
        {
            this.nutTop1Link = value;
        }

        public void SetNutTop2Link(BoltOptions.ConfigLink value)
        {
            this.nutTop2Link = value;
        }

        public void SetWasherTop1Link(BoltOptions.ConfigLink value)
        {
            this.washerTop1Link = value;
        }

        public void SetWasherTop2Link(BoltOptions.ConfigLink value)
        {
            this.washerTop2Link = value;
        }

        public void SetScrewLink(BoltOptions.ConfigLink value)
        {
            this.screwLink = value;
        }

        public void SetVariant(string value)
        {
            this.variant = value;
        }

        public void SetScrewLength(double value)
        {
            this.screwLength = value;
        }

        public void SetClampLength(double value)
        {
            this.clampLength = value;
        }

        public void SetWasherO1Link(BoltOptions.ConfigLink value)
        {
            this.washerO1Link = value;
        }

        public void SetWasherO2Link(BoltOptions.ConfigLink value)
        {
            this.washerO2Link = value;
        }

        public void SetWasherU1Link(BoltOptions.ConfigLink value)
        {
            this.washerU1Link = value;
        }

        public void SetWasherU2Link(BoltOptions.ConfigLink value)
        {
            this.washerU2Link = value;
        }

        public void SetNut1Link(BoltOptions.ConfigLink value)
        {
            this.nut1Link = value;
        }

        public void SetNut2Link(BoltOptions.ConfigLink value)
        {
            this.nut2Link = value;
        }

        /// <summary>
        /// This is the only writer of the flag that I() reads.
        /// </summary>
        public void A(bool value)
        {
            this.set = value;
        }

        /// <summary>
        /// Only the count changes here; the holes array keeps its length and its contents.
        /// </summary>
        public void SetBoreHoleCount(int value)
        {
            this.boreHoleCount = value;
        }

        public void SetNutTop1Used(bool value)
        {
            this.nutTop1Used = value;
        }

        public void SetNutTop2Used(bool value)
        {
            this.nutTop2Used = value;
        }

        public void SetWasherTop1Used(bool value)
        {
            this.washerTop1Used = value;
        }

        public void SetWasherTop2Used(bool value)
        {
            this.washerTop2Used = value;
        }

        public void SetScrewUsed(bool value)
        {
            this.screwUsed = value;
        }

        public void SetWasherO1Used(bool value)
        {
            this.washerO1Used = value;
        }

        public void SetWasherO2Used(bool value)
        {
            this.washerO2Used = value;
        }

        public void SetWasherU1Used(bool value)
        {
            this.washerU1Used = value;
        }

        public void SetWasherU2Used(bool value)
        {
            this.washerU2Used = value;
        }

        public void SetNut1Used(bool value)
        {
            this.nut1Used = value;
        }

        public void SetNut2Used(bool value)
        {
            this.nut2Used = value;
        }
    }
}
