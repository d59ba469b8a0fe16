using System.Linq;

namespace Configuration
{
    /// <summary>
    /// A bolt connection as the configuration window edits it: the bolt and the washers and nuts on its head side and
    /// its nut side, each with whether it is used; whether bolt and nut come as a kit; the bolt's variant, its
    /// nominal (catalogue) length and the total length it needs; the pack thickness; and the holes it goes through
    /// (up to three, HoleCount of them in use). The window and
    /// ConnectionCalculator use it. Lengths of -1 mean "not set".
    /// </summary>
    public class ConnectionModel
    {
        private CatalogItem bolt;
        private bool boltUsed;
        private CatalogItem headNut;
        private bool headNutUsed;
        private CatalogItem headLockNut;
        private bool headLockNutUsed;
        private CatalogItem headWasher;
        private bool headWasherUsed;
        private CatalogItem headSecondWasher;
        private bool headSecondWasherUsed;
        private CatalogItem firstWasher;
        private bool firstWasherUsed;
        private CatalogItem secondWasher;
        private bool secondWasherUsed;
        private CatalogItem firstNutWasher;
        private bool firstNutWasherUsed;
        private CatalogItem secondNutWasher;
        private bool secondNutWasherUsed;
        private CatalogItem nut;
        private bool nutUsed;
        private CatalogItem lockNut;
        private bool lockNutUsed;
        private bool kit;
        private string variant;
        private double nominalLength = -1d;
        private double totalLength = -1d;
        private double thickness;
        private int holeCount = 3;
        private BoreHoleParameters[] holes = { new BoreHoleParameters(), new BoreHoleParameters(), new BoreHoleParameters() };

        public CatalogItem GetBolt() => bolt;

        public void SetBolt(CatalogItem value) => bolt = value;

        public bool IsBoltUsed() => boltUsed;

        public void SetBoltUsed(bool value) => boltUsed = value;

        public CatalogItem GetHeadNut() => headNut;

        public void SetHeadNut(CatalogItem value) => headNut = value;

        public bool IsHeadNutUsed() => headNutUsed;

        public void SetHeadNutUsed(bool value) => headNutUsed = value;

        public CatalogItem GetHeadLockNut() => headLockNut;

        public void SetHeadLockNut(CatalogItem value) => headLockNut = value;

        public bool IsHeadLockNutUsed() => headLockNutUsed;

        public void SetHeadLockNutUsed(bool value) => headLockNutUsed = value;

        public CatalogItem GetHeadWasher() => headWasher;

        public void SetHeadWasher(CatalogItem value) => headWasher = value;

        public bool IsHeadWasherUsed() => headWasherUsed;

        public void SetHeadWasherUsed(bool value) => headWasherUsed = value;

        public CatalogItem GetHeadSecondWasher() => headSecondWasher;

        public void SetHeadSecondWasher(CatalogItem value) => headSecondWasher = value;

        public bool IsHeadSecondWasherUsed() => headSecondWasherUsed;

        public void SetHeadSecondWasherUsed(bool value) => headSecondWasherUsed = value;

        public CatalogItem GetFirstWasher() => firstWasher;

        public void SetFirstWasher(CatalogItem value) => firstWasher = value;

        public bool IsFirstWasherUsed() => firstWasherUsed;

        public void SetFirstWasherUsed(bool value) => firstWasherUsed = value;

        public CatalogItem GetSecondWasher() => secondWasher;

        public void SetSecondWasher(CatalogItem value) => secondWasher = value;

        public bool IsSecondWasherUsed() => secondWasherUsed;

        public void SetSecondWasherUsed(bool value) => secondWasherUsed = value;

        public CatalogItem GetFirstNutWasher() => firstNutWasher;

        public void SetFirstNutWasher(CatalogItem value) => firstNutWasher = value;

        public bool IsFirstNutWasherUsed() => firstNutWasherUsed;

        public void SetFirstNutWasherUsed(bool value) => firstNutWasherUsed = value;

        public CatalogItem GetSecondNutWasher() => secondNutWasher;

        public void SetSecondNutWasher(CatalogItem value) => secondNutWasher = value;

        public bool IsSecondNutWasherUsed() => secondNutWasherUsed;

        public void SetSecondNutWasherUsed(bool value) => secondNutWasherUsed = value;

        public CatalogItem GetNut() => nut;

        public void SetNut(CatalogItem value) => nut = value;

        public bool IsNutUsed() => nutUsed;

        public void SetNutUsed(bool value) => nutUsed = value;

        public CatalogItem GetLockNut() => lockNut;

        public void SetLockNut(CatalogItem value) => lockNut = value;

        public bool IsLockNutUsed() => lockNutUsed;

        public void SetLockNutUsed(bool value) => lockNutUsed = value;

        public bool IsKit() => kit;

        public void SetKit(bool value) => kit = value;

        public string GetVariant() => variant;

        public void SetVariant(string value) => variant = value;

        public double GetNominalLength() => nominalLength;

        public void SetNominalLength(double value) => nominalLength = value;

        public double GetTotalLength() => totalLength;

        public void SetTotalLength(double value) => totalLength = value;

        public double GetThickness() => thickness;

        public void SetThickness(double value) => thickness = value;

        public int GetHoleCount() => holeCount;

        public void SetHoleCount(int value) => holeCount = value;

        /// <summary>
        /// The three hole slots; the window puts the hole panel's object into a slot, so the array itself is handed out.
        /// </summary>
        public BoreHoleParameters[] GetHoles() => holes;

        /// <summary>
        /// A part that is not there cannot be in use: the flag of each empty slot is cleared.
        /// </summary>
        public void Refresh()
        {
            if (bolt == null)
                boltUsed = false;
            if (headNut == null)
                headNutUsed = false;
            if (headLockNut == null)
                headLockNutUsed = false;
            if (headWasher == null)
                headWasherUsed = false;
            if (headSecondWasher == null)
                headSecondWasherUsed = false;
            if (firstWasher == null)
                firstWasherUsed = false;
            if (secondWasher == null)
                secondWasherUsed = false;
            if (firstNutWasher == null)
                firstNutWasherUsed = false;
            if (secondNutWasher == null)
                secondNutWasherUsed = false;
            if (nut == null)
                nutUsed = false;
            if (lockNut == null)
                lockNutUsed = false;
        }

        /// <summary>
        /// A copy to compare against later (the window keeps the model it was given): parts and holes are copied, so
        /// edits of the model do not reach the copy.
        /// </summary>
        public ConnectionModel Clone()
        {
            ConnectionModel copy = (ConnectionModel)MemberwiseClone();
            copy.bolt = bolt?.Clone();
            copy.headNut = headNut?.Clone();
            copy.headLockNut = headLockNut?.Clone();
            copy.headWasher = headWasher?.Clone();
            copy.headSecondWasher = headSecondWasher?.Clone();
            copy.firstWasher = firstWasher?.Clone();
            copy.secondWasher = secondWasher?.Clone();
            copy.firstNutWasher = firstNutWasher?.Clone();
            copy.secondNutWasher = secondNutWasher?.Clone();
            copy.nut = nut?.Clone();
            copy.lockNut = lockNut?.Clone();
            copy.holes = holes.Select(hole => hole?.Clone()).ToArray();
            return copy;
        }
    }
}
