using TFlex.Dialogs;
using TFlex.Model;

namespace m
{
    /// <summary>
    /// The objects picked in the model for one kind of line of the row, shown in an object list.
    /// </summary>
    internal class SelectableList<TKind>
    {
        public SelectableList(TKind kind, string label)
        {
            Kind = kind;
            Control = new ObjectSelectControl { Label = label };
        }

        public TKind Kind { get; }

        public ObjectSelectControl Control { get; }

        public ArrayHolder<ModelObject[]> Source { get; } = new ArrayHolder<ModelObject[]>(new ModelObject[0]);

        public void Add(ModelObject modelObject)
        {
            int count = Source.Value.Length;
            Source.Add(modelObject);
            if (Source.Value.Length > count)
                Control.Objects.Add(modelObject);
        }

        public virtual void Clear()
        {
            Source.Value = new ModelObject[0];
            Control.Objects.Clear();
        }
    }
}
