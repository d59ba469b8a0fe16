using System.Collections.Generic;
using TFlex.Model;

namespace l
{
    /// <summary>The objects a change of the editor's selection concerns (GetObjects).</summary>
    public class SelectionEventArgs : ChangeEventArgs
    {
        private readonly List<ModelObject> objects;

        public SelectionEventArgs(params ModelObject[] objects)
        {
            this.objects = new List<ModelObject>(objects);
        }

        public IReadOnlyList<ModelObject> GetObjects() => objects;
    }
}
