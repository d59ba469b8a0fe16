using System;

namespace App.Fragments
{
    public enum SideState
    {
        ByEdge,
        ByPoints,
        ByAxis,
    }
}
