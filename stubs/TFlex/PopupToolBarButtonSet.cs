// Stand-in of the CAD host's API (see README).

namespace TFlex
{
    /// <summary>The buttons of the popup toolbar the host shows over a selected object.</summary>
    public class PopupToolBarButtonSet
    {
        /// <summary>Whether the set still holds the host's buttons.</summary>
        public bool HasButtons { get; private set; } = true;

        /// <summary>Takes all buttons off.</summary>
        public void RemoveAll() => HasButtons = false;
    }
}
