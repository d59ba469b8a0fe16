/*
 * Empty event data raised when an object selector gains focus.
 */
using System;

namespace App.Commands
{
    public class FocusedEventArgs : EventArgs
    {
    }
}
