// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    public class Selection
    {
        private readonly List<ModelObject> selected = new List<ModelObject>();
        public void DeselectAll() { selected.Clear(); }

        /// <summary>Whether more than one object can be selected at a time.</summary>
        public bool MultipleSelection { get; private set; }

        public void EnableMultipleSelection(bool value) => MultipleSelection = value;
        public bool Select(ModelObject modelObject, SelectionContainer.MarkType markType) { if (!selected.Contains(modelObject)) selected.Add(modelObject); return true; }
        /// <summary>The number of objects selected.</summary>
        public int GetSize() => selected.Count;

        public ModelObject GetAt(int index) => selected[index];

        public ModelObject[] GetAllObjects() => selected.ToArray();
            public bool Select(ModelObject modelObject) => Select(modelObject, default(SelectionContainer.MarkType));
        public void Deselect(ModelObject modelObject) { selected.Remove(modelObject); }
        /// <summary>Whether the object is selected.</summary>
        public bool IsSelected(ModelObject modelObject) => selected.Contains(modelObject);
}
}
