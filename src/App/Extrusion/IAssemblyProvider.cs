namespace App.Extrusion
{
    /// <summary>The provider of the plug-in's hole patterns (implemented by 049's AssemblyOperationProvider).</summary>
    public interface IAssemblyProvider
    {
        AssemblyObject CreateVolatileObject(TFlex.Model.Document document);

        AssemblyObject FindConstObject(TFlex.Model.Model3D.Operation operation);

        AssemblyObject FindVolatileObject(TFlex.Model.Model3D.Operation operation);

        bool IsExternalOperation(TFlex.Model.Model3D.Operation operation);
    }
}
