using System;

namespace M
{
    public class EventHub<T>
    {
    }
}
