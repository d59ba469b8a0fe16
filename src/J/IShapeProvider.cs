namespace J
{
    /// <summary>
    /// The provider of the plug-in's arc bends (implemented by 049's
    /// ExternalOperationFactory): creates one in a document and finds the one behind an operation or its fragment.
    /// </summary>
    public interface IShapeProvider
    {
        IBendHost CreateVolatileObject(TFlex.Model.Document document);

        IBendHost FindConstObject(TFlex.Model.Model3D.Operation operation);

        IBendHost FindVolatileObject(TFlex.Model.Model3D.Operation operation);

        bool IsExternalOperation(TFlex.Model.Model3D.Operation operation);
    }
}
