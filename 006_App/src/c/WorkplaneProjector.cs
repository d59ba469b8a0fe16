using System;

namespace c
{
    public class WorkplaneProjector
    {
    }
}
