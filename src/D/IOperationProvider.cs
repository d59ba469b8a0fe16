namespace D
{
    /// <summary>
    /// The provider of the plug-in's profile extrusions as the registry hands it out
    /// (implemented by 049's ProxyOperationManager): tells the host's operations that are such extrusions.
    /// </summary>
    public interface IOperationProvider
    {
        /// <summary>Whether the operation is an extrusion of a registered name (any extrusion while it carries none).</summary>
        bool IsNamedOperation(TFlex.Model.Model3D.ExternalOperation operation);
    }
}
