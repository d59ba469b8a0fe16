namespace j
{
    /// <summary>The section source of a fragment not placed yet (049's arc bend): anchored at its centre.</summary>
    public class FragmentBuilder : J.FragmentSource
    {
        public override B.PlanarOffset GetAnchor() => new B.PlanarOffset(0, 0);
    }
}
