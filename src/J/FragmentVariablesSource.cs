namespace J
{
    /// <summary>A placed fragment as a section source: its anchor is its two offset variables (the arc bend's e.AttributeCodes.sg and sh).</summary>
    public class FragmentVariablesSource : FragmentSource
    {
        private readonly TFlex.Model.Model3D.Fragment3D fragment;

        public FragmentVariablesSource(TFlex.Model.Model3D.Fragment3D fragment)
        {
            this.fragment = fragment;
        }

        public override B.PlanarOffset GetAnchor()
        {
            return new B.PlanarOffset(A.FeatureFactory.GetVariable(fragment, e.AttributeCodes.sg, false, false, true).GetValue().Value, A.FeatureFactory.GetVariable(fragment, e.AttributeCodes.sh, false, false, true).GetValue().Value);
        }
    }
}
