using System;

namespace a
{
    public class ItemEventArgs : EventArgs
    {
    }
}
