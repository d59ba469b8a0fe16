using System;

namespace App.Fragments
{
    public class PathPair<T1, T2>
    {
    }
}
