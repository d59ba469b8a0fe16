namespace App.Extrusion
{
    /// <summary>
    /// The plug-in's bend as its provider hands it out (implemented by 049's
    /// BendOperation, and its provider): set on a path with a direction, then its fragments generated.
    /// </summary>
    public interface FragmentObject
    {
        void SetPath(TFlex.Model.Model3D.Path3D path);

        void SetDirection(TFlex.Model.Model3D.Geometry.BaseDirection direction);

        void Generate(JoinMode joinMode);

        TFlex.Model.ModelObject[] GetFragments();

        BendData GetData();
    }
}
