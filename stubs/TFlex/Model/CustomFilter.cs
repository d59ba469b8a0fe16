// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>A filter of a pick, written by a plug-in: which objects and object types may be picked.</summary>
    public abstract class CustomFilter
    {
        public abstract bool CanSelectObject(ModelObject source);

        public abstract bool CanSelectType(ObjectType type);
    }
}
