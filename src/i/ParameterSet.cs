namespace i
{
    /// <summary>
    /// The parameter set of a plate assembled from parts, read back from an imported fragment
    /// (FragmentInfoFactory fills it, and the converter hands it to the
    /// placement): its name, kind, count of part slots and length; for each of its eleven linked
    /// parts (four extra parts, the reference part, four side parts, a pair) whether it is there and
    /// its profile; the reference part's two offsets; the infos of the part slots.
    /// </summary>
    internal class ParameterSet
    {
        private readonly bool[] present = new bool[11];
        private readonly j.PartProfile[] profiles = new j.PartProfile[11];
        private readonly PlatePartInfo[] parts = new PlatePartInfo[3];
        private string name;
        private h.PlateKind kind;
        private int count;
        private double length;
        private double firstOffset;
        private double secondOffset;
        private bool offsetsFixed;

        public string Name => name;

        public double Length => length;

        public void SetName(string value) => name = value;

        public void SetKind(h.PlateKind value) => kind = value;

        public void SetPartCount(int value) => count = value;

        public void SetLength(double value) => length = value;

        /// <summary>The count of part slots.</summary>
        public int GetPartCount() => count;

        /// <summary>The infos of the part slots.</summary>
        public PlatePartInfo[] GetParts() => parts;

        public void SetFirstOffset(double value) => firstOffset = value;

        /// <summary>The first offset given as text (a number); text that is no number leaves it as it is.</summary>
        public void SetFirstOffset(string value)
        {
            if (double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double number))
                firstOffset = number;
        }

        public void SetSecondOffset(double value) => secondOffset = value;

        public void SetOffsetsFixed(bool value) => offsetsFixed = value;

        public void SetHasFirstExtraPart(bool value) => present[0] = value;
        public void SetHasSecondExtraPart(bool value) => present[1] = value;
        public void SetHasThirdExtraPart(bool value) => present[2] = value;
        public void SetHasFourthExtraPart(bool value) => present[3] = value;
        public void SetHasReferencePart(bool value) => present[4] = value;
        public void SetHasFirstSidePart(bool value) => present[5] = value;
        public void SetHasSecondSidePart(bool value) => present[6] = value;
        public void SetHasThirdSidePart(bool value) => present[7] = value;
        public void SetHasFourthSidePart(bool value) => present[8] = value;
        public void SetHasFirstPairPart(bool value) => present[9] = value;
        public void SetHasSecondPairPart(bool value) => present[10] = value;

        public bool HasFirstExtraPart() => present[0];
        public bool HasSecondExtraPart() => present[1];
        public bool HasThirdExtraPart() => present[2];
        public bool HasFourthExtraPart() => present[3];
        public bool HasReferencePart() => present[4];
        public bool HasFirstSidePart() => present[5];
        public bool HasSecondSidePart() => present[6];
        public bool HasThirdSidePart() => present[7];
        public bool HasFourthSidePart() => present[8];
        public bool HasFirstPairPart() => present[9];
        public bool HasSecondPairPart() => present[10];

        public void SetFirstExtraProfile(j.PartProfile value) => profiles[0] = value;
        public void SetSecondExtraProfile(j.PartProfile value) => profiles[1] = value;
        public void SetThirdExtraProfile(j.PartProfile value) => profiles[2] = value;
        public void SetFourthExtraProfile(j.PartProfile value) => profiles[3] = value;
        public void SetReferenceProfile(j.PartProfile value) => profiles[4] = value;
        public void SetFirstSideProfile(j.PartProfile value) => profiles[5] = value;
        public void SetSecondSideProfile(j.PartProfile value) => profiles[6] = value;
        public void SetThirdSideProfile(j.PartProfile value) => profiles[7] = value;
        public void SetFourthSideProfile(j.PartProfile value) => profiles[8] = value;
        public void SetFirstPairProfile(j.PartProfile value) => profiles[9] = value;
        public void SetSecondPairProfile(j.PartProfile value) => profiles[10] = value;

        /// <summary>The profile of the first extra part.</summary>
        public j.PartProfile GetFirstExtraProfile() => profiles[0];

        /// <summary>The profile of the second extra part.</summary>
        public j.PartProfile GetSecondExtraProfile() => profiles[1];

        /// <summary>The profile of the reference part.</summary>
        public j.PartProfile GetReferenceProfile() => profiles[4];

        /// <summary>The profile of the pair's first part.</summary>
        public j.PartProfile GetFirstPairProfile() => profiles[9];

        /// <summary>The profile of the pair's second part.</summary>
        public j.PartProfile GetSecondPairProfile() => profiles[10];
    }
}
