/*
 * An EventArgs subclass that adds no data of its own.
 */
using System;

namespace SelectionGridPanels;

internal class PanelEventArgs : EventArgs
{
}
