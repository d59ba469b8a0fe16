using System;

namespace e
{
    public class FragmentHolder
    {
    }
}
