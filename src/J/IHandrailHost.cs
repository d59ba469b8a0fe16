namespace J
{
    /// <summary>
    /// The plug-in's handrail operation as its provider hands it out
    /// (implemented by 049's HandrailOperation): set on a path's segment with height and rotation, then built.
    /// </summary>
    public interface IHandrailHost
    {
        void SetSourcePath(TFlex.Model.Model3D.Path3D path);

        void SetSegmentIndex(int index);

        void SetHeightParameter(TFlex.Model.Parameter parameter);

        void SetRotationParameter(TFlex.Model.Parameter parameter);

        /// <summary>Makes the handrail's nodes and its spline path.</summary>
        void RebuildHandrail();

        TFlex.Model.Model3D.Path3D GetSplinePath();

        TFlex.Model.ModelObject GetOperation();
    }
}
