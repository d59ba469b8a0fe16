using System;

namespace J
{
    public class DimensionInfo
    {
    }
}
