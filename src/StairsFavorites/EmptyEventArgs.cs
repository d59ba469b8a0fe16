/*
 * Event argument type that carries no data beyond its EventArgs base.
 */
using System;

namespace StairsFavorites
{
    internal class EmptyEventArgs : EventArgs
    {
    }
}
