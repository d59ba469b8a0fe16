using System;

namespace J
{
    public class BendDescriptor
    {
    }
}
