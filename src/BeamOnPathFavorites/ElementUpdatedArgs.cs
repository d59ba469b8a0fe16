using System;

namespace BeamOnPathFavorites
{
    /// <summary>The panel's element binding was updated (it carries nothing).</summary>
    public class ElementUpdatedArgs : EventArgs
    {
    }
}
