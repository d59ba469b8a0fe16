using System;

namespace App.Fragments
{
    public class ManipulatorEventArgs : EventArgs
    {
    }
}
