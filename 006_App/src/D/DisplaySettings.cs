using System;

namespace D
{
    public class DisplaySettings
    {
    }
}
