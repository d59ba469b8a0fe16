using System.Linq;
using TFlex.Model;

namespace m
{
    /// <summary>Adding to a held list of objects.</summary>
    internal static class ArrayHolderExtensions
    {
        /// <summary>Adds the object at the end of the list, once; null is not added.</summary>
        public static void Add(this ArrayHolder<ModelObject[]> holder, ModelObject modelObject)
        {
            if (modelObject != null && !holder.Value.Contains(modelObject))
                holder.Value = holder.Value.Concat(new[] { modelObject }).ToArray();
        }
    }
}
