// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>One member of a model object group: a nested group or a plain object.</summary>
    public class ModelObjectGroupItem
    {
        public ModelObjectGroupItem(ModelObject member)
        {
            Group = member as ModelObjectGroup;
            Object = Group == null ? member : null;
        }

        public bool IsGroup => Group != null;

        public bool IsObject => Object != null;

        public ModelObjectGroup Group { get; }

        public ModelObject Object { get; }
    }
}
