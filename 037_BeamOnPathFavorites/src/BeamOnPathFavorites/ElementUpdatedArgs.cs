using System;

namespace BeamOnPathFavorites
{
    /// <summary>The panel's element binding was updated (written for the build from its callers: it carries nothing).</summary>
    public class ElementUpdatedArgs : EventArgs
    {
    }
}
