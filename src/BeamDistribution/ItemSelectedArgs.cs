using System;

namespace BeamDistribution
{
    /// <summary>
    /// Carries the kind of objects chosen in the editor.
    /// </summary>
    internal class ItemSelectedArgs : EventArgs
    {
        private readonly SelectionKind kind;

        public ItemSelectedArgs(SelectionKind kind)
        {
            this.kind = kind;
        }

        public SelectionKind A() => kind;
    }
}
