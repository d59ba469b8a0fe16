using J;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

/// <summary>
/// One picked member of a rod connection: its end (the rod and the end picked), the model object
/// picked and the face picked on it (null when none). The files read it under two versions of
/// names (Profil / STORED_POSITION, ModelObject / STORED_POSITION_model_object, ModelObjectFace /
/// STORED_FACE_model_object); both read the same values.
/// </summary>
public class RodConnectionGroupedRecord
{
    public RodConnectionGroupedRecord(ConnectionEnd end, ModelObject modelObject, ModelFace face)
    {
        Profil = end;
        ModelObject = modelObject;
        ModelObjectFace = face;
    }

    public ConnectionEnd Profil { get; set; }

    public ModelObject ModelObject { get; set; }

    public ModelFace ModelObjectFace { get; set; }

    public ConnectionEnd STORED_POSITION => Profil;

    public ModelObject STORED_POSITION_model_object => ModelObject;

    public ModelFace STORED_FACE_model_object => ModelObjectFace;

    /// <summary>The face picked (the windows' name of the other version) and the object it belongs to.</summary>
    public ModelFace ModelFace
    {
        get => ModelObjectFace;
        set => ModelObjectFace = value;
    }

    public ModelObject FaceObject { get; set; }
}
