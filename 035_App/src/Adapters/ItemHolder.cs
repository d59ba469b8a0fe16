using System;
using System.Drawing;
using Icon = System.Drawing.Icon;
using a;
using App.Commands;
using TFlex.Dialogs;
using TFlex.Model;

namespace Adapters
{
    /// <summary>
    /// A field of several picked model objects: the multi-select selector, seen as an object
    /// collection. Every change the user makes to the list is reported as DataChanged.
    /// </summary>
    public class ItemHolder : ModelObjectSelectControl, IObjectCollection<ModelObject[]>
    {
        public ItemHolder(string text, Icon image, bool allowDelete, double captionWidth)
            : base(text, image, allowDelete, captionWidth)
        {
            SelectedObjectsChanged += (sender, e) => DataChanged?.Invoke(this, new DataChangedEventArgs());
            SelectedObjectsRemoved += (sender, e) => DataChanged?.Invoke(this, new DataChangedEventArgs());
        }

        public event EventHandler<DataChangedEventArgs> DataChanged;

        public BaseControl Control => GetRootControl();

        public void Add(ModelObject modelObject) => TryAddObject(modelObject);

        public void Remove(ModelObject modelObject) => RemoveObject(modelObject);

        ModelObject[] IObjectCollection<ModelObject[]>.A() => GetSelected();

        ModelObject[] IObjectCollection<ModelObject[]>.b() => GetSelected();

        void IObjectCollection<ModelObject[]>.A(ModelObject modelObject) => TryAddObject(modelObject);

        void IObjectCollection<ModelObject[]>.a(ModelObject modelObject) => RemoveObject(modelObject);
    }
}
