using System;

namespace E
{
    public static class ConnectorLookup
    {
    }
}
