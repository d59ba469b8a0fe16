using System;

namespace a
{
    /// <summary>An object a railing dialog's list reports (added, removed, asked for anew): GetValue() the object.</summary>
    public class ItemEventArgs : EventArgs
    {
        private readonly object value;

        public ItemEventArgs()
        {
        }

        public ItemEventArgs(object value)
        {
            this.value = value;
        }

    }
}
