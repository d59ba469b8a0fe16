namespace App.FragmentModel
{
    /// <summary>
    /// Finds, on a fragment's new body, the topology that a reference of the model points at
    /// (bound to the timed locator chain; the model operations ask it).
    /// </summary>
    internal interface TopolResolver
    {
        TFlex.Model.Model3D.Geometry.ModelTopol Locate(TFlex.Model.Model3D.Object3D object3D, TFlex.Model.Model3D.Fragment3D fragment);
    }
}
