namespace J
{
    /// <summary>
    /// Where a profile section is anchored (049's arc bend subtracts the anchor
    /// of its fragment's section, or none for a new one, when it places its end).
    /// </summary>
    public abstract class FragmentSource
    {
        /// <summary>The anchor's offset in the section (up, side).</summary>
        public abstract B.PlanarOffset GetAnchor();
    }
}
