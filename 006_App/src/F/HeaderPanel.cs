using System;

namespace F
{
    public class HeaderPanel
    {
    }
}
