using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Visual;

namespace OperationTools
{
    /// <summary>Removes a part's record by its id, or an object's highlight, from the bolted-connection command's lists.</summary>
    public static class ListTools
    {
        public static void Remove(List<Sessions.FragmentRecord> parts, ulong partId) => parts.RemoveAll(part => part.PartId == partId);

        public static void Remove(List<KeyValuePair<Object3D, MarkManager.Style>> marks, Object3D target)
        {
            if (target != null)
                marks.RemoveAll(mark => mark.Key == target);
        }
    }
}
