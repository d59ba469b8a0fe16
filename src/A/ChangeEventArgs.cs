using System;

namespace A
{
    /// <summary>
    /// A preset panel's change, as 009's editor hands it on: the change's
    /// own arguments and what the preview shows of it (GetInfo: a caption and the values; empty when the panel sends
    /// none).
    /// </summary>
    public class ChangeEventArgs : EventArgs
    {
        private readonly EventArgs inner;

        private readonly ChangeInfo info;

        public ChangeEventArgs()
            : this(null, null)
        {
        }

        public ChangeEventArgs(EventArgs inner)
            : this(inner, inner as ChangeInfo)
        {
        }

        public ChangeEventArgs(ChangeInfo info)
            : this(info, info)
        {
        }

        private ChangeEventArgs(EventArgs inner, ChangeInfo info)
        {
            this.inner = inner;
            this.info = info ?? new ChangeInfo(string.Empty, new ChangeItem[0]);
        }

        public ChangeInfo GetInfo() => info;
    }
}
