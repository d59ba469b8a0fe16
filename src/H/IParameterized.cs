namespace H
{
    /// <summary>
    /// A parametric operation of the plug-in as its providers hand it out (049's
    /// ProxyOperationManager creates, finds and deletes them; the profile extrusion implements it).
    /// </summary>
    public interface IParameterized
    {
        /// <summary>Marks the operation changed, so the host builds it again.</summary>
        void MarkModified();

        /// <summary>Places the operation by a coordinate system (origin and axes).</summary>
        void SetPrimaryLcs(TFlex.Model.Model3D.LCS lcs);

        /// <summary>Places the operation by a coordinate system whose connector parameters give its values.</summary>
        void SetSecondaryLcs(TFlex.Model.Model3D.LCS lcs);
    }
}
