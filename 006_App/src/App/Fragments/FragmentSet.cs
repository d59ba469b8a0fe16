using System;

namespace App.Fragments
{
    public class FragmentSet
    {
    }
}
