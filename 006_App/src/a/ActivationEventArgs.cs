using System;

namespace a
{
    public class ActivationEventArgs : EventArgs
    {
    }
}
