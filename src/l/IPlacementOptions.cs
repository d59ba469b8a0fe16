namespace l
{
    /// <summary>The parameter set a placement of FragmentConverter carries (null for none).</summary>
    internal interface IPlacementOptions
    {
        void SetParameters(i.ParameterSet parameters);
    }
}
