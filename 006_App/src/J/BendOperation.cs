using System;

namespace J
{
    public class BendOperation
    {
    }
}
