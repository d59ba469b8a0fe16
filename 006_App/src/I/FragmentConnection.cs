using System;

namespace I
{
    public class FragmentConnection
    {
    }
}
