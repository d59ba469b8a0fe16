using System;
using D;

namespace a
{
    /// <summary>The fix point of a beam's section was chosen.</summary>
    public class ObjectEventArgs : EventArgs
    {
        private readonly FixPointKind kind;

        public ObjectEventArgs(FixPointKind kind)
        {
            this.kind = kind;
        }

        public FixPointKind GetKind() => kind;

        public FixPointKind A() => kind;
    }
}
