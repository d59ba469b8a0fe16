using System;

namespace J
{
    public class JK
    {
    }
}
