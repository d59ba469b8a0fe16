using System;
using BeamDistribution;

namespace m
{
    /// <summary>A panel where the user chooses the kind of objects the row is laid along.</summary>
    internal class SelectionHost
    {
        public event EventHandler<ItemSelectedArgs> ItemSelected;

        protected void OnItemSelected(SelectionKind kind) => ItemSelected?.Invoke(this, new ItemSelectedArgs(kind));
    }
}
