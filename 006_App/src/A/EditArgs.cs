using System;

namespace A
{
    public class EditArgs : EventArgs
    {
    }
}
