using J;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

/// <summary>
/// One picked member of a rod connection: its end (the rod and the end picked), the model object
/// picked and the face picked on it (null when none), and the face's object. The files read it under two
/// sets of names (Profil / STORED_POSITION, ModelObject / STORED_POSITION_model_object, ModelFace /
/// STORED_FACE_model_object, ModelObjectFace / FaceObject); both read the same values.
/// </summary>
public class RodConnectionGroupedRecord
{
    public RodConnectionGroupedRecord(ConnectionEnd end, ModelObject modelObject, ModelFace face)
    {
        Profil = end;
        ModelObject = modelObject;
        ModelFace = face;
    }

    public ConnectionEnd Profil { get; set; }

    public ModelObject ModelObject { get; set; }

    /// <summary>The face picked (null when none): the face the builder joins the rod at.</summary>
    public ModelFace ModelFace { get; set; }

    /// <summary>
    /// The object the face picked belongs to (its hole's object in a face list), as the windows and commands
    /// keep it beside the face (they clear it when the face leaves the list).
    /// </summary>
    public ModelObject ModelObjectFace { get; set; }

    public ConnectionEnd STORED_POSITION => Profil;

    public ModelObject STORED_POSITION_model_object => ModelObject;

    public ModelFace STORED_FACE_model_object => ModelFace;

    /// <summary>The face's object under RodConnectionPanel's name.</summary>
    public ModelObject FaceObject
    {
        get => ModelObjectFace;
        set => ModelObjectFace = value;
    }
}
