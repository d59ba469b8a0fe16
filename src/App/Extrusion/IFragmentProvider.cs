namespace App.Extrusion
{
    /// <summary>The provider of the plug-in's bends (implemented by 049's FragmentOperationProvider).</summary>
    public interface IFragmentProvider
    {
        FragmentObject CreateOperationObject(TFlex.Model.Document document, BendData data);

        FragmentObject FindConstObject(TFlex.Model.Model3D.Operation operation);

        FragmentObject FindVolatileObject(TFlex.Model.Model3D.Operation operation);

        bool IsExternalOperation(TFlex.Model.Model3D.Operation operation);
    }
}
