// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model
{
    /// <summary>The object types a pick in a view may return; all types until DisableAllTypes.</summary>
    public class SelectionFilter
    {
        private bool allTypes = true;
        private readonly HashSet<ObjectType> enabled = new HashSet<ObjectType>();

        public void DisableAllTypes()
        {
            allTypes = false;
            enabled.Clear();
        }

        public void Enable(ObjectType type)
        {
            enabled.Add(type);
        }

    }
}
