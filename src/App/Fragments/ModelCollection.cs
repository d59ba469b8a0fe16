using System.Drawing;
using TFlex.Model;

namespace App.Fragments
{
    /// <summary>A railing dialog's list of one picked object at a time (the object selected is the first held).</summary>
    public class ModelCollection : a.ObjectListBase<ModelObject>
    {
        public ModelCollection(string label, Icon icon, bool allowDelete, double captionWidth) : base(label, icon, allowDelete, captionWidth)
        {
        }

        public override ModelObject GetSelected() => GetCurrentObject();
    }
}
