using System;

namespace App.Fragments
{
    /// <summary>
    /// cGa is the zero value, so an unset NodeRole field reads as cGa.
    /// </summary>
    public enum NodeRole
    {
        cGa,
        cGB,
    }
}
