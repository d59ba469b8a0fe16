using System;

namespace G
{
    public static class Tolerance
    {
    }
}
