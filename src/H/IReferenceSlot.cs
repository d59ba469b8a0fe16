namespace H
{
    /// <summary>
    /// An operation whose parameters are set by kind: as a value, or as a reference to a model object or a geometry
    /// (049's profile extrusion implements it over G.ReferenceKind).
    /// </summary>
    public interface IReferenceSlot<TKind>
    {
        void SetObjectReference(TFlex.Model.ModelObject.Reference reference, TKind kind);

        void SetGeometryReference(TFlex.Model.Model3D.Object3D.GeomReference reference, TKind kind);

        void ClearReference(TKind kind);

        void SetParameterValue(TKind kind, double value);

        void SetReferenceValue(TKind kind, object value);
    }
}
