namespace D
{
    /// <summary>
    /// A provider that creates, finds and deletes the plug-in's operations of one kind
    /// (implemented by 049's ProxyOperationManager over H.IParameterized).
    /// </summary>
    public interface IOperationProvider2<T>
    {
        /// <summary>A new operation in the document on the profile source.</summary>
        T CreateOperation(ConstraintSource source, TFlex.Model.Document document);

        void DeleteOperation(T operation);

        /// <summary>The plug-in object of the host's operation.</summary>
        T GetConstObject(TFlex.Model.Model3D.ExternalOperation operation);

        T GetVolatileObject(TFlex.Model.Model3D.ExternalOperation operation);
    }
}
