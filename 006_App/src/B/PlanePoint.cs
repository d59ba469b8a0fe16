using System;

namespace B
{
    public class PlanePoint
    {
    }
}
